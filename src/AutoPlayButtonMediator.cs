using UnityEngine;
using GamesEvent;
using ButtonEvents = ButtonEvent.ButtonEvents;

/// <summary>
/// The auto-play button: a click turns auto-play on, which sends START_AUTO_PLAY to start the auto-play
/// command, or off, which ends the running auto-play at its next step.
/// </summary>
public class AutoPlayButtonMediator : CommonMediator {
    [Inject]
    public AutoPlayButtonView view { get; set; }

    protected SpriteRenderer btnTitleSr;

    public override void OnRegister() {
        btnTitleSr = view.transform.FindChild("text").GetComponent<SpriteRenderer>();
        Listen(true);
        initObjData();
    }

    public override void OnRemove() {
        Listen(false);
        btnTitleSr = null;
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
        view.dispatcher.UpdateListener(IsListen, ButtonEvents.BUTTON_ON_EXIT, onExit);
    }

    private void onClick() {
        if (state.autoPlayState == AutoPlayStates.AUTO_PLAY_OFF) {
            state.autoPlayState = AutoPlayStates.AUTO_PLAY_ON;
            onChangeAutoPlay();
            dispatcher.Dispatch(GameEvents.START_AUTO_PLAY);
        } else {
            state.autoPlayState = AutoPlayStates.AUTO_PLAY_OFF;
            onChangeAutoPlay();
        }
    }

    /// <summary>
    /// Auto-play was switched; a game's button shows its label.
    /// </summary>
    protected virtual void onChangeAutoPlay() {
    }

    /// <summary>
    /// The click is over; a game's button shows its label.
    /// </summary>
    protected virtual void onExit() {
    }

    /// <summary>
    /// Sets up what the button shows; a game's button loads its labels.
    /// </summary>
    protected virtual void initObjData() {
    }
}
