/*
 * Animates one symbol cell of a reel whose number comes from the character at index 4 of its name.
 * onChangeIcon shows the symbol at the reel's current strip index and steps that shared index
 * down, wrapping when it passes zero. While the reel is stopping, it feeds a falling stopIndex
 * into the animator's "stopTo". onAllReelStopChangeIcon computes the final strip position from the
 * reel's base game RNG plus an offset and shows that symbol. During the first 10 free spins, reels
 * other than 0 wrap over a shortened strip: its length minus 10, plus the free spins already
 * played.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GamesEvent;
using ReelEvent;
using BoardEvent;

/// <summary>
/// samba symbol mediator
/// </summary>
public class SambaSymbolMediator : SymbolMediator
{
    protected Transform symbolIcon;//动画的子对象 symbolPrefab - UI - symbolIcon
    public override void OnRegister()
    {
        reelNum = int.Parse(view.name.Substring(4, 1));
        if (state.currentScene == GameScenes.BASE_GAME)
        {
            stripNum = strips.getBaseGameStripByReelNum(reelNum);//1-5 reelStripId
        }
        else
        {
            stripNum = strips.getFreeGameStripByReelNum(reelNum);
        }
        animator = base.gameObject.GetComponent<Animator>();
        symbolIcon = view.transform.FindChild("UI").FindChild("symbolIcon");
        symbolAnimator = base.gameObject.transform.FindChild("UI").FindChild("symbolIcon").GetComponent<Animator>();
        symbolTextMesh = base.gameObject.transform.FindChild("UI").FindChild("IconNum").GetComponent<TextMesh>();
        symbolTextMesh.text = string.Empty;
        Listen(true);
    }
    /// <summary>
    /// 滾輪symbol己有的icon下滾、symbol循環、symbol本身的位置轉換、滾輪減速、symbol減速
    /// </summary>
    public override void onChangeIcon(IEvent evt)
    {
        // nowIconIndex is shared by all symbols of the reel, so each call by any symbol moves the
        // same counter one step.
        currentSymbolID = stripNum[reelData.nowIconIndex[reelNum]];
        symbolAnimator.PlayInFixedTime("symbol_" + strips.strSymbolID[currentSymbolID]);
        if (reelNum != 0 && state.currentScene == GameScenes.FREE_GAME && rng.alreadyPlayFreeTimes < 10)
        {
            if (--reelData.nowIconIndex[reelNum] < 0)
            {
                // This wraps to the last index of the shortened strip. For example, a 40-entry
                // strip with 3 spins played wraps to 32, the last of 33 usable entries.
                reelData.nowIconIndex[reelNum] = stripNum.Length - 11 + rng.alreadyPlayFreeTimes;
            }
        }
        else
        {
            if (--reelData.nowIconIndex[reelNum] < 0)
                reelData.nowIconIndex[reelNum] = stripNum.Length - 1;
        }
        if (animator.GetBool("wantStop"))
        {
            if (reelData.stopIndex[reelNum] == -2)
            {
                if (animator.GetBool("slow"))
                {
                    // A stop index of -2 restarts a stop clip at a fixed normalized time: 0.021
                    // for the slow clip or 0.052 otherwise.
                    animator.Play("SlowStopRollingBy-2", -1, 0.021f);
                }
                else
                {
                    animator.Play("stopRollingBy-2", -1, 0.052f);
                }
            }
            symbolIcon.position = new Vector3(symbolIcon.transform.position.x, symbolIcon.transform.position.y, -0.01f * reelData.stopIndex[reelNum]);
            // The post-decrement hands the animator the current stop index, then lowers it for the
            // next call. The z above uses the same value, so a stopIndex of 2 gives z = -0.02.
            animator.SetInteger("stopTo", reelData.stopIndex[reelNum]--);
        }
    }
    /// <summary>
    /// 设置滚轮停住位置
    /// </summary>
    /// <param name="evt"></param>
    public override void onAllReelStopChangeIcon(IEvent evt)
    {
        int len = int.Parse(evt.data.ToString());
        // The offset is added to the RNG position and wrapped once. On a 40-entry strip, 39 + 2
        // gives 1 and 0 - 1 gives 39. In the shortened free game case with 3 played, the wrap
        // length is 33 instead. One wrap only works while the offset stays within a strip length.
        long stopI = rng.baseGameRNG[reelNum] + len;
        if (reelNum != 0 && state.currentScene == GameScenes.FREE_GAME && rng.alreadyPlayFreeTimes < 10)
        {
            if (stopI < 0)
            {
                stopI = stripNum.Length - 10 + rng.alreadyPlayFreeTimes + stopI;
            }
            else if (stopI >= stripNum.Length - 10 + rng.alreadyPlayFreeTimes)
            {
                stopI -= stripNum.Length - 10 + rng.alreadyPlayFreeTimes;
            }
        }
        else
        {
            if (stopI < 0)
            {
                stopI = stripNum.Length + stopI;
            }
            else if (stopI >= stripNum.Length)
            {
                stopI -= stripNum.Length;
            }
        }
        symbolIcon.position = new Vector3(symbolIcon.transform.position.x, symbolIcon.transform.position.y, -0.01f * len);
        currentSymbolID = stripNum[stopI];
        symbolAnimator.PlayInFixedTime("symbol_" + strips.strSymbolID[currentSymbolID]);//播放某个symbol停住后的动画
    }
}
