using UnityEngine;
using GameEvents = GamesEvent.GameEvents;
using ButtonEvents = ButtonEvent.ButtonEvents;

/// <summary>
/// The speed button: a click changes the game's speed (Time.timeScale), with a label and a voice clip
/// for each speed.
/// </summary>
public class SpeedButtonMediator : CommonMediator {
    [Inject]
    public SpeedButtonView view { get; set; }

    protected SpriteRenderer sp;
    protected AudioSource audio;
    /// <summary>
    /// The label of each speed, by speed.
    /// </summary>
    protected Sprite[] speedLevel;
    /// <summary>
    /// The voice clip of each speed, by speed.
    /// </summary>
    protected AudioClip[] speedAudio;

    public override void OnRemove() {
        Listen(false);
        sp = null;
        audio = null;
        speedLevel = null;
        speedAudio = null;
    }

    protected void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvents.BUTTON_ON_CLICK, onClick);
    }

    /// <summary>
    /// A click; a game's button steps the speed.
    /// </summary>
    protected virtual void onClick() {
    }

    /// <summary>
    /// Sets up what the button shows; a game's button loads its labels and clips.
    /// </summary>
    protected virtual void initObjData() {
    }
}
