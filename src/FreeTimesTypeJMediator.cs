using System.Collections;
using UnityEngine;
using GameEvents = GamesEvent.GameEvents;

/// <summary>
/// The free spins played and in all: each free spin counts one more, and a retrigger adds the selected
/// free spins again to the total with a tween.
/// </summary>
public class FreeTimesTypeJMediator : CommonMediator {
    [Inject]
    public FreeTimesView view { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }
    [Inject]
    public IRecoveryGameState recoveryState { get; set; }
    [Inject]
    public IFreeGameHistory freeHistory { get; set; }

    protected TextMesh timesText;
    protected TextMesh maxTimesText;
    protected SpriteRenderer times;

    protected void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GameEvents.SPIN, countSpin);
        dispatcher.UpdateListener(IsListen, GameEvents.FREE_RETRIGGER, addRetriggerTimes);
    }

    private void countSpin() {
        rng.alreadyPlayFreeTimes++;
        timesText.text = rng.alreadyPlayFreeTimes.ToString();
    }

    private void addRetriggerTimes() {
        int shown = int.Parse(maxTimesText.text);
        Hashtable ht = new Hashtable();
        ht.Add("from", shown);
        ht.Add("to", shown + rng.freeSpinTimes[rng.freeSpinTimeSelect]);
        ht.Add("time", 1f);
        ht.Add("onupdate", "tweenOnUpdateCallBack");
        ht.Add("easetype", iTween.EaseType.linear);
        ht.Add("name", "addRetriggerTimes");
        ht.Add("oncomplete", "tweenOnCompleteCallBack");
        iTween.ValueTo(view.gameObject, ht);
    }

    private void tweenOnUpdateCallBack(float x) {
        maxTimesText.text = string.Format("{0:0}", x);
    }

    /// <summary>
    /// The retrigger's times are added.
    /// </summary>
    protected virtual void tweenOnCompleteCallBack() {
        dispatcher.Dispatch(GameEvents.ADD_RETRIGGER_TIMES_DONE);
    }

    /// <summary>
    /// Shows the counts; a game's free times set them for its scene.
    /// </summary>
    protected virtual void initObjData() {
    }

    /// <summary>
    /// Starts the free game once its title has shown for two seconds.
    /// </summary>
    protected IEnumerator delayStartFreeGameMathod() {
        yield return new WaitForSeconds(2f);
        dispatcher.Dispatch(GameEvents.START_PLAY_FREE_GAME);
    }
}
