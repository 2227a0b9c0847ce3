/*
 * Turns the server's win lines in rng into totals and presentation events. For each line it reads
 * every winning cell back from the base or free strip to mark wild cells, prices the line, and
 * adds to the base, free or gamble totals in rng. It then chooses events: a single line flickers
 * and finishes at once, while several lines set loop and call Retain so lines are shown in turn,
 * unless an unused WinType 1 line comes first. That line starts the free-game path, with a
 * three-second coroutine that changes scene or retriggers. In the base game the totals are written
 * to baseHistory at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;

public class ChickenShowWebWinLineCommand : ShowWebWinLineCommand
{
	public ChickenShowWebWinLineCommand ()
	{

	}

	public override void Execute ()
	{
		if (rng.winLineDatas.Count > 0) 
		{
			UnityEngine.MonoBehaviour contextScript = contextView.GetComponent<GameBootstrap> ();
			// topSymbolID starts at -1 so that a marked wild or any line with SymbolID below 2
			// raises it, and allWildPosition is rebuilt for every call.
			rng.topSymbolID = -1;
			rng.allWildPosition =new bool[strips.reelXCount,strips.reelYCount];
			rng.sumWinAmount = currentWin = 0;
			long nowColumnSymbolID = 0;
			foreach (GameWebSocketServer.ServerResponseWinLineDetail winData in rng.winLineDatas) 
			{
				//show wild
				for(byte i=0;i<winData.Position.Count;i++)
				{
					uint[] stripData;
					if(state.currentScene==GamesEvent.GameScenes.BASE_GAME)
					{
						stripData =strips.getBaseGameStripByReelNum(winData.Position[i][0]);
					}else{
						stripData = strips.getFreeGameStripByReelNum(winData.Position[i][0]);
					}

					// The cell shown is the strip value at (reel stop + row), wrapped by the strip
					// length. For example, stop 30, row 2 and length 31 give index 1.
					nowColumnSymbolID =stripData[(rng.baseGameRNG[winData.Position[i][0]]+winData.Position[i][1])%stripData.Length];

					// Strip values 0 and 1 both count as wild here, and any such cell forces
					// topSymbolID to 0.
					if(nowColumnSymbolID==0||nowColumnSymbolID==1)
					{
						rng.allWildPosition[winData.Position[i][0],winData.Position[i][1]] =true;
						rng.topSymbolID =0;
					}
				}
				if (state.currentScene == GamesEvent.GameScenes.BASE_GAME) 
				{	
					// In the base game, SymbolID 1 is priced on game.bet and other symbols on the
					// selected betList entry; WinCredit 5, Multiply 2 and a bet of 10 give 100.
					if(winData.SymbolID==1||winData.SymbolID==1)
					{
						winData.winLineAmount =(winData.WinCredit *winData.Multiply *game.bet);
					}else{
						winData.winLineAmount =(winData.WinCredit *winData.Multiply*game.betList[game.betIndex]);
					}
					// After a gamble with a positive total, sumWinAmount is overwritten with the
					// gamble amount on every pass, so line amounts are not summed.
					if (game.havePlayGamble && rng.sumGambleAmount > 0) 
					{
						rng.sumWinAmount = System.Convert.ToInt64 (rng.sumGambleAmount);
					} else {
						rng.sumWinAmount += winData.winLineAmount;
					}
				} 
				else 
				{
					if(winData.WinType==(int)GameWebSocketServer.WinTypes.LINE)
					{
						if(winData.SymbolID==0 && winData.SymbolCount==5)//single wild type
						{
							winData.winLineAmount = (winData.WinCredit *game.betList[game.betIndex]);
						}else{
							// Only SymbolID 0 with count 5 skips the selected free-game
							// multiplier. A line whose WinType is not LINE keeps its earlier
							// winLineAmount, which is still added below.
							winData.winLineAmount = (winData.WinCredit *game.betList[game.betIndex] *rng.freeGameMultipliers[rng.freeGameMultiplierSelect]);
						}
					}
					
					rng.sumFreeWinAmount += winData.winLineAmount;
					currentWin += winData.winLineAmount;
				}

				// On the first base spin back from free games, a hitFreeCount of 1 makes the free
				// total the whole win and clears it. A count of 2 adds it to sumWinAmount and
				// clears it only if the sum then differs from it. For example, 40 plus 60 gives
				// 100, which differs from 60, so the total is cleared.
				if (rng.sumFreeWinAmount > 0 &&state.currentScene == GamesEvent.GameScenes.BASE_GAME && state.lastScene==GamesEvent.GameScenes.FREE_GAME ) 
				{
					winData.uesed =true;
					if(rng.hitFreeCount==1)
					{
						rng.sumWinAmount = winData.winLineAmount = System.Convert.ToInt64(rng.sumFreeWinAmount);
						rng.sumFreeWinAmount =0;
					}else if(rng.hitFreeCount == 2)
					{
						winData.winLineAmount = System.Convert.ToInt64(rng.sumFreeWinAmount);
						rng.sumWinAmount +=winData.winLineAmount;
						if(winData.winLineAmount!=rng.sumWinAmount)
						{
							rng.sumFreeWinAmount =0;
						}
					}
				}

				// Back from the gamble scene, the SymbolID 1 line carries the gamble total as both
				// its own amount and the whole win.
				if(rng.sumGambleAmount > 0 &&state.currentScene == GamesEvent.GameScenes.BASE_GAME&&state.lastScene==GamesEvent.GameScenes.GAMBLE&&winData.SymbolID==1)
				{
					winData.uesed =true;
					rng.sumWinAmount = winData.winLineAmount = System.Convert.ToInt64(rng.sumGambleAmount);
				}

				// topSymbolID keeps the highest SymbolID below 2 seen across all lines.
				if(winData.SymbolID<2&&winData.SymbolID>rng.topSymbolID)
				{
					rng.topSymbolID =winData.SymbolID;
				}
			}
			//find first win line
			GameWebSocketServer.ServerResponseWinLineDetail firstData =rng.nextWinData ();

			// A big win needs more than 50 times the bet; with a bet of 10 the sum must exceed
			// 500. It is held back while an unused WinType 1 line is shown first.
			if (rng.sumWinAmount > (game.bet * 50)) 
			{
				if(!(firstData.WinType ==1&&!firstData.uesed))
				{
					dispatcher.Dispatch (GamesEvent.GameEvents.SHOW_BIG_WIN);
					state.bigwinState = GamesEvent.BigwinStates.BIG_WIN_ON;
				}
			}

			if(firstData.WinType ==1 &&!firstData.uesed)
			{
				dispatcher.Dispatch(LineEvent.LineEvents.START_PLAY_WILD_ANIMATION);
				// The free path runs in the base game, or in the free game only while the selected
				// spin count is below freegameTimesLimit.
				if(state.currentScene==GamesEvent.GameScenes.BASE_GAME||(state.currentScene==GamesEvent.GameScenes.FREE_GAME&&rng.freeSpinTimes[rng.freeSpinTimeSelect] <game.freegameTimesLimit)){
					hitFreeGame =true;
					dispatcher.Dispatch (GamesEvent.GameEvents.SHOW_SYMBOL_MASK, firstData);
					contextScript.StartCoroutine(delayToFreeSelectMathod());
				}
				if(state.currentScene==GamesEvent.GameScenes.BASE_GAME){//first time show is free
					rng.sumFreeWinAmount = firstData.winLineAmount;
				}
			}

			if (rng.winLineDatas.Count == 1) 
			{
				// With one line, the show-win-done listener starts unless a free trigger is
				// pending, or when the trigger line was already used in the base game.
				if(!hitFreeGame||(hitFreeGame&&firstData.WinType ==1&&firstData.uesed&&state.currentScene==GamesEvent.GameScenes.BASE_GAME))
				{
					dispatcher.Dispatch (GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE);
				}

				if(!firstData.uesed && hitFreeGame && state.currentScene == GamesEvent.GameScenes.BASE_GAME )
				{
					rng.hitFreeCount = 1;
				}
				dispatcher.Dispatch (LineEvent.LineEvents.START_PLAY_WILD_ANIMATION);
				dispatcher.Dispatch (LineEvent.LineEvents.FLICKER_ALL_THE_TIME, firstData);

				if(!hitFreeGame||(hitFreeGame&&firstData.WinType==1&&firstData.uesed))
				{
					dispatcher.Dispatch (GamesEvent.GameEvents.SHOW_WIN_LINE_OVER);
				}
					
				if(hitFreeGame && state.currentScene == GamesEvent.GameScenes.FREE_GAME )
				{		
					dispatcher.UpdateListener (true, GamesEvent.GameEvents.ADD_RETRIGGER_TIMES_DONE, reTriggerDone);
				}
			} 
			else 
			{
				loop =true;
				showCount++;
				firstData.firstWinSymbolIndex = firstData.Position [0];
				// An unused trigger among several lines is flickered, and the next line is taken.
				// If that line is also WinType 1, both flicker and showCount becomes 2, and in the
				// base game hitFreeCount becomes 2.
				if(!firstData.uesed && hitFreeGame)
				{
					if(rng.winLineDatas.Count >1 )
					{
						if( state.currentScene == GamesEvent.GameScenes.BASE_GAME)
						{
							rng.hitFreeCount = 1;
						}
						dispatcher.Dispatch(LineEvent.LineEvents.FLICKER_ALL_THE_TIME,firstData);
						firstData = rng.nextWinData();
						if(firstData.WinType ==1)
						{
							dispatcher.Dispatch(LineEvent.LineEvents.FLICKER_ALL_THE_TIME, firstData);
							showCount=2;
							if( state.currentScene == GamesEvent.GameScenes.BASE_GAME)
							{
								rng.hitFreeCount = 2;
							}
						}
					}else{
						dispatcher.Dispatch(LineEvent.LineEvents.FLICKER_ALL_THE_TIME,firstData);
					}

				}else{
					dispatcher.Dispatch (GamesEvent.GameEvents.SHOW_ALL_WIN_LINES);
				}
						
				if(!hitFreeGame)
				{	
					Listen (true);
					// Retain keeps the command alive after Execute returns, so the line-by-line
					// display set up by loop and Listen can continue.
					Retain ();
				}else if(hitFreeGame && state.currentScene == GamesEvent.GameScenes.FREE_GAME )
				{
					dispatcher.UpdateListener (true, GamesEvent.GameEvents.ADD_RETRIGGER_TIMES_DONE, reTriggerDone);
					Retain ();
				}
				
			}
		} else {
			dispatcher.Dispatch (GamesEvent.GameEvents.NOT_WIN);
		}
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME) 
		{
			// Convert.ToUInt32 throws OverflowException if sumWinAmount is negative or above
			// uint.MaxValue; the credit is rounded to four places before conversion.
			baseHistory.currentWin = System.Convert.ToUInt32 (rng.sumWinAmount);
			baseHistory.win = System.Convert.ToUInt32 (rng.sumWinAmount);
			baseHistory.credit = System.Convert.ToUInt64(System.Math.Round((game.credit + rng.sumWinAmount),4));
		}else{}
	}

	IEnumerator delayToFreeSelectMathod()
	{
		// After 3 seconds nothing happens if the state is LOCK; otherwise the base game dispatches
		// CHANGE_FREE and the free game dispatches FREE_RETRIGGER.
		yield return new WaitForSeconds (3f);
		if (state.currentState != GamesEvent.GameStates.LOCK) {
			if (state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
				dispatcher.Dispatch (GamesEvent.GameEvents.CHANGE_FREE);
			} else {
				dispatcher.Dispatch (GamesEvent.GameEvents.FREE_RETRIGGER);
			}
		}
		
	}
}
