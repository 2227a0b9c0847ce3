/*
 * Overrides a line mediator's three flicker handlers for wins whose type is not a line win. For a
 * matching line number, the mediator shows the amount, picks the line sprite by symbol count and
 * restarts "54FlickerLine". The one-time and three-time handlers first hide this line and set a
 * limit of 1 or 3. The all-the-time handler does neither.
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
//線數中中和主玩法的線數動畫不一樣，現分離
public class ChickenLineMediator : LineMediator
{
    protected override void goToFlickOneTime(IEvent eve)
    {
        // Called before the match test, so every line goes through hideLine, not just the line
        // the event names.
        hideLine();
        flickTimeLimit = 1;
        flickTimes = 0;
        ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
        // The test is inverted compared with the line box mediators, so only non-line wins such as
        // scatter or wild reach this branch.
        if (winLineDetail.WinType != (int)WinTypes.LINE)
        {
            if (lineIndex == winLineDetail.LineNo)
            {
                amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
                // The sprite index is the symbol count minus one. For example, 3 symbols pick
                // lines[2], so SymbolCount must be at least 1 and no larger than lines holds.
                sr.sprite = lines[winLineDetail.SymbolCount - 1];
                isFirstSymbol = true;
                view.GetComponent<Renderer>().enabled = true;
                animation[ "54FlickerLine"].time = 0;
                animation.Play("54FlickerLine");
            }
        }

    }

    protected override void goToFlickThreeTime(IEvent eve)
    {
        hideLine();
        flickTimeLimit = 3;
        flickTimes = 0;
        isFirstSymbol = false;
        ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
        if (winLineDetail.WinType != (int)WinTypes.LINE)
        {
            if (lineIndex == winLineDetail.LineNo)
            {
                amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
                sr.sprite = lines[winLineDetail.SymbolCount - 1];
                isFirstSymbol = true;
                view.GetComponent<Renderer>().enabled = true;
                animation["54FlickerLine"].time = 0;
                animation.Play("54FlickerLine");
            }
        }

    }

    /// <summary>
    /// There is no hideLine call or limit change here, and isFirstSymbol is left as it was, so
    /// earlier flash settings carry over.
    /// </summary>
    protected override void goToFlickAllTheTime(IEvent eve)
    {
        ServerResponseWinLineDetail winLineDetail = eve.data as ServerResponseWinLineDetail;
        if (winLineDetail.WinType != (int)WinTypes.LINE)
        {//one of scatter wild 
            if (lineIndex == winLineDetail.LineNo)
            {
                amount.text = string.Format("{0:#,0}", winLineDetail.winLineAmount);
                sr.sprite = lines[winLineDetail.SymbolCount - 1];
                view.GetComponent<Renderer>().enabled = true;
                animation["54FlickerLine"].time = 0;
                animation.Play("54FlickerLine");
            }
        }
    }
}
