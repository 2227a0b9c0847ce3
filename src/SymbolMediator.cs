using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ReelEvents = ReelEvent.ReelEvents;

/// <summary>
/// One symbol of a reel. At the end of each rolling cycle it takes the next cell of its reel's strip;
/// when the reel has stopped it shows its final cell, the reply's stop plus its row offset.
/// </summary>
public class SymbolMediator : CommonMediator {
    [Inject]
    public SymbolView view { get; set; }
    [Inject]
    public IMathStrips strips { get; set; }
    [Inject]
    public IReelData reelData { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }

    protected int reelNum;
    /// <summary>
    /// The reel's strip.
    /// </summary>
    protected uint[] stripNum;
    /// <summary>
    /// The symbol's own animator, which rolls and stops it.
    /// </summary>
    protected Animator animator;
    /// <summary>
    /// The animator of the icon, which plays the symbol shown.
    /// </summary>
    protected Animator symbolAnimator;
    protected TextMesh symbolTextMesh;
    protected uint currentSymbolID;

    public override void OnRemove() {
        Listen(false);
        animator = symbolAnimator = null;
        symbolTextMesh = null;
    }

    protected void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ReelEvents.CHANGE_ICON, onChangeIcon);
        view.dispatcher.UpdateListener(IsListen, ReelEvents.SET_STOP_ICON, onAllReelStopChangeIcon);
        view.dispatcher.UpdateListener(IsListen, ReelEvents.SYMBOL_STOP_DONE, onStopDone);
    }

    /// <summary>
    /// Tells the reels that this symbol's stop clip is over.
    /// </summary>
    private void onStopDone() {
        dispatcher.Dispatch(ReelEvents.SYMBOL_STOP_DONE, view.name);
    }

    /// <summary>
    /// Shows the strip's cell at the reel's place and steps down the strip.
    /// </summary>
    public virtual void onChangeIcon(IEvent evt) {
        currentSymbolID = stripNum[reelData.nowIconIndex[reelNum]];
        symbolAnimator.PlayInFixedTime("symbol_" + strips.strSymbolID[currentSymbolID]);
        if (--reelData.nowIconIndex[reelNum] < 0)
            reelData.nowIconIndex[reelNum] = stripNum.Length - 1;
    }

    /// <summary>
    /// The event's data is the row offset; shows the strip's cell at the reply's stop plus that offset.
    /// </summary>
    public virtual void onAllReelStopChangeIcon(IEvent evt) {
        long stopI = (rng.baseGameRNG[reelNum] + int.Parse(evt.data.ToString()) + stripNum.Length) % stripNum.Length;
        currentSymbolID = stripNum[stopI];
        symbolAnimator.PlayInFixedTime("symbol_" + strips.strSymbolID[currentSymbolID]);
    }
}
