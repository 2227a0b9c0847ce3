using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ReelEvents = ReelEvent.ReelEvents;

/// <summary>
/// Shows the mask over the reels for the free-game trigger and while a reel is expected to bring a
/// scatter; a spin or taking the win hides it.
/// </summary>
public class MaskMediator : CommonMediator {
    [Inject]
    public MaskView view { get; set; }

    protected SpriteRenderer mask;

    public override void OnRegister() {
        mask = view.GetComponent<SpriteRenderer>();
        mask.enabled = false;
        Listen(true);
    }

    public override void OnRemove() {
        Listen(false);
        mask = null;
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GameEvents.SHOW_SYMBOL_MASK, showMask);
        dispatcher.UpdateListener(IsListen, ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, onReelExpectShowMask);
        dispatcher.UpdateListener(IsListen, GameEvents.SPIN, hideMask);
        dispatcher.UpdateListener(IsListen, GameEvents.TAKE_WIN, hideMask);
    }

    private void showMask() {
        mask.enabled = true;
    }

    private void hideMask() {
        mask.enabled = false;
    }

    /// <summary>
    /// A reel stops slowly, expecting a scatter: the mask shows.
    /// </summary>
    protected virtual void onReelExpectShowMask(IEvent evt) {
        mask.enabled = true;
    }
}
