using System;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ReelEvents = ReelEvent.ReelEvents;
using ButtonEvents = ButtonEvent.ButtonEvents;

/// <summary>
/// One reel. SPIN starts its symbols rolling. Told to stop, it sets the place on its strip that the
/// rolling symbols come in from and lets each symbol's animator stop; once every symbol's stop clip is
/// over, each symbol shows its final cell, the reel sends ONE_REEL_STOPED, and the last reel to stop
/// sends ON_ALL_REEL_IS_STOPED.
/// </summary>
public class ReelMediatorV4 : CommonMediator {
    [Inject]
    public ReelView view { get; set; }
    [Inject]
    public IMathStrips strips { get; set; }
    [Inject]
    public IReelData reelData { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }

    /// <summary>
    /// The reel's symbols from the top, one above and one below the rows shown.
    /// </summary>
    protected GameObject[] symbols;
    protected AudioClip stopAudio;
    protected AudioClip hitAudio;
    protected AudioSource[] audios;
    /// <summary>
    /// The reel's strip.
    /// </summary>
    protected uint[] stripNum;
    /// <summary>
    /// How far past the reply's stop the symbols start to come in when the reel stops.
    /// </summary>
    protected int rngPlus;
    /// <summary>
    /// Which symbols have ended their stop clip.
    /// </summary>
    protected bool[] callStoped;
    private int stopedReels;

    public override void OnRemove() {
        Listen(false);
        symbols = null;
        audios = null;
        stopAudio = hitAudio = null;
    }

    protected void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvents.ON_REEL_TOUCH, onTouch);
        dispatcher.UpdateListener(IsListen, GameEvents.SPIN, startRolling);
        dispatcher.UpdateListener(IsListen, ReelEvents.STOP_RELL_ONE_BY_ONE, stopReel);
        dispatcher.UpdateListener(IsListen, ReelEvents.TOUCH_STOP_ONE_RELL, stopReel);
        dispatcher.UpdateListener(IsListen, ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, stopReelSlowly);
        dispatcher.UpdateListener(IsListen, GameEvents.GET_RNG_STOP_ALL_REEL, stopAllReel);
        dispatcher.UpdateListener(IsListen, ReelEvents.SYMBOL_STOP_DONE, onSymbolStoped);
        dispatcher.UpdateListener(IsListen, ReelEvents.ONE_REEL_STOPED, playStopAudio);
        dispatcher.UpdateListener(IsListen, ReelEvents.ONE_REEL_STOPED, countStopedReels);
    }

    /// <summary>
    /// Takes the reel's symbols, its children named "Sym_" with the reel digit and their place.
    /// </summary>
    protected void initSymbols() {
        for (int i = 0; i < symbols.Length; i++) {
            symbols[i] = view.transform.FindChild("Sym_" + view.reelNum + i).gameObject;
        }
    }

    /// <summary>
    /// The reel starts at rest.
    /// </summary>
    protected void initObjData() {
        for (int i = 0; i < callStoped.Length; i++) {
            callStoped[i] = true;
        }
    }

    private void onTouch() {
        dispatcher.Dispatch(ButtonEvents.ON_REEL_TOUCH, view.reelNum);
    }

    private void startRolling() {
        stopedReels = 0;
        for (int i = 0; i < symbols.Length; i++) {
            callStoped[i] = false;
            Animator animator = symbols[i].GetComponent<Animator>();
            animator.SetBool("wantStop", false);
            animator.SetBool("slow", false);
            animator.Play("rolling", -1, 0f);
        }
    }

    private void stopReel(IEvent evt) {
        if (Convert.ToInt32(evt.data) == view.reelNum) {
            beginStop(false);
        }
    }

    private void stopReelSlowly(IEvent evt) {
        if (Convert.ToInt32(evt.data) == view.reelNum) {
            beginStop(true);
        }
    }

    private void stopAllReel() {
        beginStop(false);
    }

    private void beginStop(bool slow) {
        reelData.nowIconIndex[view.reelNum] = (int)((rng.baseGameRNG[view.reelNum] + rngPlus) % stripNum.Length);
        reelData.stopIndex[view.reelNum] = rngPlus;
        foreach (GameObject symbol in symbols) {
            Animator animator = symbol.GetComponent<Animator>();
            animator.SetBool("slow", slow);
            animator.SetBool("wantStop", true);
        }
    }

    /// <summary>
    /// The event's data is the name of a symbol whose stop clip is over.
    /// </summary>
    private void onSymbolStoped(IEvent evt) {
        string symbolName = (string)evt.data;
        if (int.Parse(symbolName.Substring(4, 1)) != view.reelNum || Array.TrueForAll(callStoped, s => s)) {
            return;
        }
        callStoped[int.Parse(symbolName.Substring(5))] = true;
        if (Array.TrueForAll(callStoped, s => s)) {
            for (int i = 0; i < symbols.Length; i++) {
                symbols[i].GetComponent<SymbolView>().dispatcher.Dispatch(ReelEvents.SET_STOP_ICON, i - 1);
            }
            dispatcher.Dispatch(ReelEvents.ONE_REEL_STOPED, view.reelNum);
        }
    }

    private void countStopedReels(IEvent evt) {
        stopedReels++;
        if (stopedReels == strips.reelXCount && (int)evt.data == view.reelNum) {
            dispatcher.Dispatch(GameEvents.ON_ALL_REEL_IS_STOPED);
        }
    }

    /// <summary>
    /// The event's data is the reel that stopped; that reel plays its stop sound.
    /// </summary>
    protected virtual void playStopAudio(IEvent evt) {
        if ((int)evt.data == view.reelNum) {
            audios[0].clip = stopAudio;
            audios[0].loop = false;
            audios[0].volume = game.voiceLevel;
            audios[0].Play();
        }
    }
}
