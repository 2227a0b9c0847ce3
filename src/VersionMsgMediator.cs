/*
 * Writes "V" followed by game.gameVersion into the TextMesh once, at register; the text is never
 * refreshed, and the only listener is the view's ON_DESTROY, which unsubscribes.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;

public class VersionMsgMediator : CommonMediator {
    [Inject]
    public VersionMsgView view { get; set; }
    [Inject]
    public IGameData game { get; set; }

    private TextMesh txt;

    public override void OnRegister() {
        txt = view.GetComponent<TextMesh>();
        txt.text = "V" + game.gameVersion;
        Listen(true);
    }
    public override void OnRemove() {
        Listen(false);
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
    }
}
