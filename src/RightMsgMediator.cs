/*
 * Keeps a side message text in step with play. SPIN and CHANGE_BET show the line-and-bet line, a
 * win display clears it, and NOT_WIN or TAKE_WIN show a game-end message in the base scene and
 * blank it elsewhere. The first text is set at register from the recovery or current state. When
 * game.language is "tw" the Chinese text is used, otherwise English.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using GameScenes = GamesEvent.GameScenes;
using GameStates = GamesEvent.GameStates;

public class RightMsgMediator : CommonMediator {
    [Inject]
    public RightMsgView view { get; set; }
    [Inject]
    public ILineData lData { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }
    [Inject]
    public IGameData game { get; set; }
    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    private TextMesh txt;

    public override void OnRegister() {
        txt = view.GetComponent<TextMesh>();
        Listen(true);
        initObjData();
    }
    public override void OnRemove() {
        Listen(false);
        txt = null;
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GameEvents.SPIN, showSpinMsg);
        dispatcher.UpdateListener(IsListen, GameEvents.NOT_WIN, gameEnd);
        dispatcher.UpdateListener(IsListen, GameEvents.START_LISTENER_SHOW_WIN_DONE, showLinesWin);
        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_BET, showSpinMsg);
        dispatcher.UpdateListener(IsListen, GameEvents.TAKE_WIN, gameEnd);
    }

    private void showSpinMsg() {
        txt.text = getSpinMsgByLanguage();
    }

    /// <summary>
    /// Any scene other than the base game clears the text instead of showing the end message.
    /// </summary>
    private void gameEnd() {
        if(state.currentScene == GameScenes.BASE_GAME) {
            txt.text = getGameEndByLanguage();
        } else {
            txt.text = string.Empty;
        }
    }

    private void showLinesWin() {
        txt.text = string.Empty;
    }

    /// <summary>
    /// Recovery shows the spin message only for a stored BASE_GAME or WAITE_CHANGE_FREE_RESDATA
    /// state; without recovery, only the BASE_GAME and FREE_GAME states do. Any other state leaves
    /// the TextMesh as it was.
    /// </summary>
    private void initObjData() {
        if(recoveryState.needRecovery) {
            if(recoveryState.currentState == 
                (int)GameStates.BASE_GAME) {
                txt.text = getSpinMsgByLanguage();
            }
            else if(recoveryState.currentState == 
                (int)GameStates.WAITE_CHANGE_FREE_RESDATA) {
                txt.text = getSpinMsgByLanguage();
            }
        } else if(state.currentState == GameStates.BASE_GAME) {
            txt.text = getSpinMsgByLanguage();
        } else if(state.currentState == GameStates.FREE_GAME) {
            txt.text = getSpinMsgByLanguage();
        }
    }

    /// <summary>
    /// With lineList[lineIndex] = 25 and betList[betIndex] = 2, the English result is "Play 25
    /// points X 2"; both indices must be in range for their lists.
    /// </summary>
    private string getSpinMsgByLanguage() {
        if(game.language.Equals("tw")) {
            return "玩" + 
                game.lineList[game.lineIndex] + 
                "分 X " + 
                game.betList[game.betIndex];
        }
        return "Play " + 
            game.lineList[game.lineIndex] + 
            " points X " + 
            game.betList[game.betIndex];
    }

    private string getGameEndByLanguage() {
        if(game.language.Equals("tw")) {
            return "遊戲結束";
        }
        return "Game End";
    }
}
