using System.Collections;
using UnityEngine;
using GameEvents = GamesEvent.GameEvents;
using ButtonEvents = ButtonEvent.ButtonEvents;

/// <summary>
/// The help button: a click sends CREATE_HELP and opens the help, one at a time.
/// </summary>
public class HelpButtonMediator : CommonMediator {
    [Inject]
    public HelpButtonView view { get; set; }

    protected bool canClick = true;
    /// <summary>
    /// The help object this button made.
    /// </summary>
    protected GameObject clone;

    public override void OnRegister() {
        Listen(true);
    }

    public override void OnRemove() {
        Listen(false);
        clone = null;
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvents.BUTTON_ON_CLICK, onClick);
    }

    private void onClick() {
        if (canClick) {
            dispatcher.Dispatch(GameEvents.CREATE_HELP);
            createHelpScene();
        }
    }

    /// <summary>
    /// Blocks further clicks and plays the help; a game's button makes its own help object first.
    /// </summary>
    protected virtual void createHelpScene() {
        canClick = false;
        view.StartCoroutine(delayPlay());
    }

    /// <summary>
    /// Plays the help object named "Help" on the next frame, once it has woken.
    /// </summary>
    protected IEnumerator delayPlay() {
        yield return null;
        GameObject.Find("Help").GetComponent<Animation>().Play();
    }
}
