/*
 * Shows how many free spins have been played and the maximum. On register it finds the two counter
 * texts, sets the title sprite from the free-game bundle, subscribes, fills the counters and sets
 * objs.freeTimes. After a retrigger tween it reports ADD_RETRIGGER_TIMES_DONE and, for some
 * win-line counts, SHOW_WIN_LINE_OVER.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using GameScenes = GamesEvent.GameScenes;
using GameStates = GamesEvent.GameStates;

public class ChickenFreeTimesTypeJMediato : FreeTimesTypeJMediator {
    public override void OnRegister() {
        timesText = view.transform.FindChild("times").GetComponent<TextMesh>();
        maxTimesText = view.transform.FindChild("maxTimes").GetComponent<TextMesh>();
        times = view.GetComponent<SpriteRenderer>();
        Texture2D tex =
            objs.freeGameBundle.LoadAsset<Texture2D>("free_time_title");
        times.sprite = 
            Sprite.Create(
                tex, 
                new Rect(0f, 0f, tex.width, tex.height), 
                new Vector2(0.5f, 0.5f));
        tex = null;
        Listen(true);
        initObjData();
        objs.freeTimes = true;
    }

    public override void OnRemove() {
        timesText = maxTimesText = null;
        times.sprite = null;
        times = null;
        Listen (false);
    }

    /// <summary>
    /// A recovered free-game scene resumes from the stored alreadyPlayFreeTimes and sets
    /// recoveryFreeTimesMsg. A fresh free game resets the count to 0 and starts the delayed start
    /// coroutine. History shows the recorded counts, and any other state leaves the texts
    /// unchanged. The maximum is freeSpinTimes at index freeSpinTimeSelect.
    /// </summary>
    protected override void initObjData() {
        if(recoveryState.needRecovery 
           && recoveryState.currentScene == (int)GameScenes.FREE_GAME) {
            timesText.text = rng.alreadyPlayFreeTimes.ToString();
            maxTimesText.text = rng.freeSpinTimes[rng.freeSpinTimeSelect].ToString();
            objs.recoveryFreeTimesMsg = true;
        } else if(state.currentState == GameStates.FREE_GAME) {
            rng.alreadyPlayFreeTimes = 0;
            timesText.text = rng.alreadyPlayFreeTimes.ToString();
            maxTimesText.text = rng.freeSpinTimes[rng.freeSpinTimeSelect].ToString();
            view.StartCoroutine(delayStartFreeGameMathod());
        } else if(state.currentState == GameStates.HISTORY) {
            timesText.text = freeHistory.freeCurrentTimes.ToString();
            maxTimesText.text = freeHistory.freeMaxTimes.ToString();
        }
    }

    /// <summary>
    /// SHOW_WIN_LINE_OVER goes out only when winLineDatas.Count equals hitFreeCount in the base
    /// scene, or equals 1 in the free scene; with 3 hits, 3 lines dispatch it and 4 lines do not.
    /// </summary>
    protected override void tweenOnCompleteCallBack() {
        dispatcher.Dispatch(GameEvents.ADD_RETRIGGER_TIMES_DONE);
        if((state.currentScene == GameScenes.BASE_GAME 
            && rng.winLineDatas.Count == rng.hitFreeCount) || 
            (state.currentScene == GameScenes.FREE_GAME 
            && rng.winLineDatas.Count == 1)) {
            dispatcher.Dispatch(GameEvents.SHOW_WIN_LINE_OVER);
        }
    }
}
