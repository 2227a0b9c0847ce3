/*
 * Drives one cell-sized box on the reel grid, placed by column and row digits in its object name.
 * On line-win flicker events, the box checks whether its cell is among the win's positions. If it
 * is, the box tints itself and restarts its flicker clip, and the cell marked as the first winning
 * symbol also shows the amount. The listener setup and removal follow the same scene-dependent
 * pattern as the line markers.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

using GamesEvent;
using LineEvent;
using ChipEvent;
using BoardEvent;
using ReelEvent;

using GameWebSocketServer;
/// <summary>
/// samba line box mediator
/// </summary>
public class SambaLineBoxMediator : LineBoxMediator
{
    protected TextMesh amount = null;
    protected string animationName = "FlickerLine";
    //进入游戏
    public override void OnRegister()
    {
        // The amount child is optional. When it is present, the clip switches to "54FlickLineBox";
        // otherwise the box keeps "FlickerLine" and amount stays null.
        Transform _amount = view.transform.FindChild("amount");
        if (_amount != null)
        {
            amount = _amount.GetComponent<TextMesh>();
            animationName = "54FlickLineBox";
        }
        // The characters at indexes 4 and 5 of the name are single digits, so column and row run
        // only from 0 to 9. For example, '2' then '1' gives column 2 and row 1.
        xIndex = int.Parse(view.name.Substring(4, 1));
        yIndex = int.Parse(view.name.Substring(5, 1));
        //获得动画
        animation = view.gameObject.GetComponent<Animation>();
        sr = view.gameObject.GetComponent<SpriteRenderer>();
        Listen(true);
    }
    //line box remove的时候remove掉
    public override void OnRemove()
    {
        amount = null;
        animationName = null;
        animation = null;
        sr = null;
        Listen(false);

        // These removals cover REEL_ADD_SYMBOL, TAKE_WIN and SPIN whatever the scene is now, since
        // Listen(false) drops some of them only in certain scenes.
        dispatcher.RemoveListener(GamesEvent.GameEvents.TAKE_WIN, hideLine);
        dispatcher.RemoveListener(GamesEvent.GameEvents.SPIN, hideLine);
        dispatcher.RemoveListener(ReelEvent.ReelEvents.REEL_ADD_SYMBOL, hideLine);
    }
    protected override void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ONCE, onFlickOneTime);
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ALL_THE_TIME, goToFlickAllTheTime);
        dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ONE_TIME, goToFlickOneTime);
        dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_THREE_TIME, goToFlickThreeTime);
        dispatcher.UpdateListener(IsListen, GameEvents.CHECK_TAKE_WIN, hideLine);
        if (state.currentScene == GameScenes.BASE_GAME)
        {
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, hideLine);
        }
        else
        {
            dispatcher.UpdateListener(IsListen, ReelEvent.ReelEvents.REEL_ADD_SYMBOL, hideLine);
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, hideLine);

        }
        if (!IsListen)
        {
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, hideLine);
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, hideLine);
        }
        dispatcher.UpdateListener(IsListen, GameEvents.LOCK, locked);
    }

    /// <summary>
    /// 展示一次line box
    /// </summary>
    protected override void goToFlickOneTime(IEvent eve)
    {
        ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
        bool have = false;
        if (winLineDetail.WinType == (int)WinTypes.LINE)
        {
            // Every box hides itself before the position test, so after each line win only the
            // boxes on that line stay visible.
            hideLine();
            flickTimeLimit = 1;
            flickTimes = 0;
            isFirstSymbol = false;
            for (byte j = 0; j < winLineDetail.Position.Count; j++)
            {
                // Each position is a pair of column then row, compared with this box's xIndex and
                // yIndex.
                if (winLineDetail.Position[j][0] == xIndex && winLineDetail.Position[j][1] == yIndex)//中奖线上的位置
                {
                    have = true;
                    break;
                }
            }
            if (have)
            {
                // The colour lookup is keyed by the win's SymbolID, not by its line number.
                sr.color = lData.getLineColorByLineNum(winLineDetail.SymbolID);
                // Only the cell at firstWinSymbolIndex sets isFirstSymbol and writes the amount,
                // so a line shows one amount.
                if (winLineDetail.firstWinSymbolIndex[0] == xIndex && winLineDetail.firstWinSymbolIndex[1] == yIndex)
                {
                    isFirstSymbol = true;
                    amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);//显示中奖金额
                }

                view.GetComponent<Renderer>().enabled = true;
                animation[animationName].time = 0;
                animation.Play(animationName);
            }
        }
    }
    /// <summary>
    /// 一次显示三次
    /// </summary>
    protected override void goToFlickThreeTime(IEvent eve)
    {
        ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
        bool have = false;
        if (winLineDetail.WinType == (int)WinTypes.LINE)
        {
            hideLine();
            flickTimeLimit = 3;
            flickTimes = 0;
            isFirstSymbol = false;
            for (byte j = 0; j < winLineDetail.Position.Count; j++)
            {
                if (winLineDetail.Position[j][0] == xIndex && winLineDetail.Position[j][1] == yIndex)
                {
                    have = true;
                    break;
                }
            }
            if (have)
            {
                sr.color = lData.getLineColorByLineNum(winLineDetail.SymbolID);
                if (winLineDetail.firstWinSymbolIndex[0] == xIndex && winLineDetail.firstWinSymbolIndex[1] == yIndex)
                {
                    isFirstSymbol = true;
                    amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
                }
                view.GetComponent<Renderer>().enabled = true;
                animation[animationName].time = 0;
                animation.Play(animationName);
            }
        }
    }
    /// <summary>
    /// 一直显示
    /// </summary>
    protected override void goToFlickAllTheTime(IEvent eve)
    {
        ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
        bool have = false;
        if (winLineDetail.WinType == (int)WinTypes.LINE)
        {
            // Without a hideLine call, boxes that are not on this win keep their earlier state.
            // Every matching box that has an amount child writes the amount, not just the first
            // cell.
            for (byte j = 0; j < winLineDetail.Position.Count; j++)
            {
                if (winLineDetail.Position[j][0] == xIndex && winLineDetail.Position[j][1] == yIndex)
                {
                    have = true;
                    break;
                }
            }
            if (have)
            {
                sr.color = lData.getLineColorByLineNum(winLineDetail.SymbolID);
                if (amount != null)
                {
                    amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
                }

                view.GetComponent<Renderer>().enabled = true;
                animation[animationName].time = 0;
                animation.Play(animationName);
            }
        }
    }

    protected override void hideLine()
    {
        isFirstSymbol = false;
        view.GetComponent<Renderer>().enabled = false;
        animation.Stop(animationName);
        // The amount is null when the box has no amount child, hence the check.
        flickTimeLimit = -1;
        if (amount != null)
        {
            amount.text = string.Empty;
        }
    }
}
