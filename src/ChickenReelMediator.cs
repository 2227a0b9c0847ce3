/*
 * Sets up one reel. It loads stop and hit clips by reel number, picks the free game or base game
 * strip by scene, and starts at the strip's last index. It then builds the symbols. When a stop
 * event names this reel, playStopAudio plays the stop clip. For reels 2 to 4 it also plays the hit
 * clip when this reel and every reel from 2 up to it have haveC1; in the free game this is further
 * limited by the free spin count.
 */
using UnityEngine;

using LineEvent;
using GamesEvent;
using BoardEvent;
using ReelEvent;
using StageEvent;
using ReelExpectEvent;

using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using io.lansato.utils;


/// <summary>
/// middle and idle reel mediator
/// 3,4軸停止的音效處理，middle是free game中
/// </summary>
public class ChickenReelMediator : ReelMediatorV4
{
    public override void OnRegister()
    {
        // The array holds two more slots than the visible row count; for example, 3 rows give 5
        // slots.
        symbols = new UnityEngine.GameObject[strips.reelYCount + 2];
        stopAudio = Resources.Load<AudioClip>("Music/basegame/SpinStop" + view.reelNum);
        //根據測試，slotdefinition表格對self index 是滾輪3有記錄，而slotdefing index 1和2沒有記錄
        //此處避免聲音混亂，之針對3、4個滿足條件的scatter
        if (view.reelNum > 1 && view.reelNum < 5)
            hitAudio = Resources.Load<AudioClip>("Music/basegame/hitReel" + view.reelNum);
        audios = view.GetComponents<AudioSource>();
        Listen(true);
        if (state.currentScene == GameScenes.FREE_GAME)
        {
            stripNum = strips.getFreeGameStripByReelNum(view.reelNum);
        }
        else
        {
            stripNum = strips.getBaseGameStripByReelNum(view.reelNum);
        }

        // The reel starts at the strip's last entry, so a strip of 30 entries starts at index 29.
        reelData.nowIconIndex[view.reelNum] = stripNum.Length - 1;//滾輪轉動第一格index
        initSymbols();//初始化symbol prefab
        rngPlus = strips.reelYCount;//添加numrng

        callStoped = new bool[strips.reelYCount + 2];
        initObjData();
        objs.reel = true;//小遊戲中控制滾輪幀數
    }

    protected override void playStopAudio(IEvent evt)
    {
        // The event data must be a boxed int; the cast throws for any other type.
        if ((int)evt.data == view.reelNum)
        {
            audios[0].clip = stopAudio;
            audios[0].loop = false;
            audios[0].volume = game.voiceLevel;
            audios[0].Play();
            bool earlierReelsHaveC1 = false;
            // This holds only when reels 2 up to reelNum-1 all have haveC1. For example, reel 4
            // needs reels 2 and 3, and reels below 3 skip the check.
            if (view.reelNum > 2)
            {
                for (byte i = 2; i < view.reelNum; i++)
                {
                    if (rng.haveC1[i])
                    {
                        earlierReelsHaveC1 = true;
                    }
                    else
                    {
                        earlierReelsHaveC1 = false;
                        break;
                    }
                }
            }
            else
            {
                earlierReelsHaveC1 = true;
            }
            if (view.reelNum > 1 && view.reelNum < 5 && earlierReelsHaveC1)
            {
                if (rng.haveC1[view.reelNum])
                {
                    // In the free game, the hit sound plays only while the selected free spin
                    // count is below freegameTimesLimit. The base game has no such limit.
                    if ((state.currentScene == GameScenes.BASE_GAME) || (state.currentScene == GameScenes.FREE_GAME && rng.freeSpinTimes[rng.freeSpinTimeSelect] < game.freegameTimesLimit))
                    {
                        audios[1].clip = hitAudio;
                        audios[1].volume = game.voiceLevel;
                        audios[1].Play();
                    }
                }
            }
        }

    }


}
