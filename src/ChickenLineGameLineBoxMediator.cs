/*
 * Drives one win-line marker: a sprite and two text meshes, all tinted with the colour of the line
 * number taken from the object's name. Flicker events carry a win line detail. When that detail is
 * a line win for this marker's number, the marker shows itself, writes a non-zero amount and
 * restarts the flicker clip. hideLine turns the marker off and clears the amount. Which extra
 * events call hideLine depends on the scene when Listen runs: take win in the base game, reel add
 * symbol and spin otherwise. OnRemove, also reached from the view's destroy event, undoes the
 * listening.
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
using StageEvent;
public class ChickenLineGameLineBoxMediator : LineGameLineBoxMediator
{
    protected TextMesh amount = null;//左邊獎金金額
    protected TextMesh num = null;//設定左邊獎金

    protected int lineIndex;//線數顯示排序
    protected string animationName = "54FlickerLine";
    public override void OnRegister()
    {
        amount = view.transform.FindChild("amount").GetComponent<TextMesh>();

        num = view.transform.FindChild("num").GetComponent<TextMesh>();

        lineIndex = int.Parse(view.name.Substring(9));
        //獲得動畫
        animation = view.gameObject.GetComponent<Animation>();
        sr = view.gameObject.GetComponent<SpriteRenderer>();
        Color _color = lData.getLineColorByLineNum(lineIndex);
        num.color = _color;
        amount.color = _color;
        sr.color = _color;
        Listen(true);
    }
    //line remove
    public override void OnRemove()
    {
        amount = null;
        num = null;
        animationName = null;
        animation = null;
        sr = null;
        Listen(false);

        // Listen(false) drops REEL_ADD_SYMBOL only when the scene is not the base game at that
        // moment. These calls remove all three handlers whatever the scene is now.
        dispatcher.RemoveListener(GamesEvent.GameEvents.TAKE_WIN, hideLine);
        dispatcher.RemoveListener(GamesEvent.GameEvents.SPIN, hideLine);
        dispatcher.RemoveListener(ReelEvent.ReelEvents.REEL_ADD_SYMBOL, hideLine);
    }
    //Linebox public fun(設置事件偵聽)
    protected override void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ONCE, onFlickOneTime);
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ALL_THE_TIME, goToFlickAllTheTime);
        dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_ONE_TIME, goToFlickOneTime);
        dispatcher.UpdateListener(IsListen, LineEvents.FLICKER_THREE_TIME, goToFlickThreeTime);
        dispatcher.UpdateListener(IsListen, GameEvents.CHECK_TAKE_WIN, hideLine);
        // The scene is read on each call, so registering and removing can take different branches
        // if the scene changed in between.
        if (state.currentScene == GameScenes.BASE_GAME)
        {//base game中沒有滾輪事件，監聽領獎事件
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, hideLine);
        }
        else
        {//free game監聽滾輪添加symbol事件
            dispatcher.UpdateListener(IsListen, ReelEvent.ReelEvents.REEL_ADD_SYMBOL, hideLine);
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, hideLine);

        }
        // On removal, TAKE_WIN and SPIN are dropped whichever branch ran above, which covers a
        // scene change since registration.
        if (!IsListen)
        {//移除領獎事件和spin事件的監聽
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, hideLine);
            dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, hideLine);
        }
        dispatcher.UpdateListener(IsListen, GameEvents.LOCK, locked);
    }


    protected override void goToFlickOneTime(IEvent eve)
    {
        // Only a line-type win whose LineNo equals this marker's number does anything; every other
        // marker ignores the event and keeps its current state.
        ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
        if (winLineDetail.WinType == (int)WinTypes.LINE)
        {
            if (lineIndex == winLineDetail.LineNo)
            {
                // hideLine resets the flash state, so the values below must be set after it. It
                // also empties the amount, which stays empty when the win is zero.
                hideLine();
                // The limit is 1 here and 3 in the three-time handler, while hideLine leaves it at
                // -1.
                flickTimeLimit = 1;
                flickTimes = 0;
                sr.color = lData.getLineColorByLineNum(winLineDetail.LineNo);
                isFirstSymbol = true;
                if (winLineDetail.winLineAmount > 0)
                {
                    amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
                }

                view.GetComponent<Renderer>().enabled = true;
                // Rewinding to zero before Play restarts the clip from its start, even when it is
                // already running.
                animation[animationName].time = 0;
                animation.Play(animationName);
            }
        }
    }
    //three flash
    protected override void goToFlickThreeTime(IEvent eve)
    {
        ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
        if (winLineDetail.WinType == (int)WinTypes.LINE)
        {
            if (lineIndex == winLineDetail.LineNo)
            {
                // Same steps as the one-time handler, with a flash limit of three instead of one.
                hideLine();
                flickTimeLimit = 3;
                flickTimes = 0;
                sr.color = lData.getLineColorByLineNum(winLineDetail.LineNo);
                isFirstSymbol = true;
                if (winLineDetail.winLineAmount > 0)
                {
                    amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
                }
                view.GetComponent<Renderer>().enabled = true;
                animation[animationName].time = 0;
                animation.Play(animationName);
            }
        }
    }
    //incessant flash
    protected override void goToFlickAllTheTime(IEvent eve)
    {
        ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
        if (winLineDetail.WinType == (int)WinTypes.LINE)
        {
            if (lineIndex == winLineDetail.LineNo)
            {
                // There is no hideLine call here, so flickTimeLimit and isFirstSymbol keep
                // their earlier values, and a zero amount leaves the previous text.
                sr.color = lData.getLineColorByLineNum(winLineDetail.LineNo);
                if (winLineDetail.winLineAmount > 0)
                {
                    amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
                }

                view.GetComponent<Renderer>().enabled = true;
                // Stopping all clips first and rewinding makes a repeated all-the-time event
                // restart the flash cleanly.
                animation.Stop();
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
        // -1 marks no flash count in progress, and the two flick handlers replace it with 1 or 3.
        flickTimeLimit = -1;
        if (amount != null)
        {
            amount.text = string.Empty;
        }
    }
}
