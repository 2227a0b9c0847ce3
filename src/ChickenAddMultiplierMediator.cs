/*
 * Shows the chosen free-game multiplier on a child text mesh and plays its animation each time the
 * shared dispatcher sends REEL_ADD_SYMBOL. When the view reports REEL_ADD_SYMBOL_OVER, it
 * dispatches SPIN so the game carries on. OnRegister finds the text and Animation before
 * subscribing, because the handlers use both. OnRemove clears them and unsubscribes, and it also
 * runs when the view dispatches ON_DESTROY.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ReelEvents = ReelEvent.ReelEvents;

public class ChickenAddMultiplierMediator : CommonMediator {
	[Inject]
    public ChickenAddMultiplierView view { get; set; }
	[Inject]
    public ILineData lData { get; set; }
	[Inject]
	public IMathRNG rng { get; set; }

    private TextMesh multiplierTxt;
    private Animation animation;

	public override void OnRegister() {
        multiplierTxt = 
            view.transform.FindChild("multiplier").GetComponent<TextMesh>();
        animation = view.gameObject.GetComponent<Animation>();
        Listen (true);
	}

	public override void OnRemove() {
        animation = null;
        multiplierTxt = null;
        Listen (false);
	}

    private void Listen(bool IsListen) {
        dispatcher.UpdateListener(
            IsListen, 
            ReelEvents.REEL_ADD_SYMBOL, 
            display);
        // REEL_ADD_SYMBOL_OVER and ON_DESTROY arrive on the view's own dispatcher, while the other
        // two events use the mediator's shared dispatcher.
        view.dispatcher.UpdateListener(
            IsListen, 
            ReelEvents.REEL_ADD_SYMBOL_OVER, 
            playOver);
        view.dispatcher.UpdateListener(
            IsListen, 
            GameEvents.ON_DESTROY, 
            OnRemove);
        dispatcher.UpdateListener(
            IsListen, 
            GameEvents.LOCK, 
            locked);
    }

    private void playOver() {
        dispatcher.Dispatch(GameEvents.SPIN);
    }

    /// <summary>
    /// The value is freeGameMultipliers at index freeGameMultiplierSelect, with thousands
    /// separators, so 1500 shows as "1,500"; time is reset to 0 so a replay starts from the first
    /// frame even if the clip is mid-play.
    /// </summary>
    private void display(IEvent eve) {
        multiplierTxt.text =
            string.Format(
                "{0:#,0}", 
                rng.freeGameMultipliers[rng.freeGameMultiplierSelect]);
        animation["FreeAddMultplier"].time = 0;
        animation.Play("FreeAddMultplier");
    }

    private void locked() {
        animation.Stop();
    }
}
