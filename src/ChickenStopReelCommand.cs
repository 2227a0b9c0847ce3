/*
 * Scans the stopped window of each reel on the base or free strip. Strip value 1 sets haveC1,
 * value 2 sets haveS1 and value 0 sets haveWild, and the last two also mark allS1Position. Reels
 * then stop all at once or one by one in a coroutine that honours player taps. When reels 2 and 3
 * both have C1, reel 4 uses the slow stop with a 3 second wait in the base game, or in the free
 * game while under the spin limit. The stoped array is shared by the tap handler and the
 * coroutine, so each reel is stopped once.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;


public class ChickenStopReelCommand : StopReelCommand
{
	bool[]	reel4C1needCheck;
	public ChickenStopReelCommand ()
	{
	}

	[Inject]
	public ILinesPositionData linesPosition { get; set; }

	public override void Execute ()
	{
		// Indexed by row number, so it has room for three rows.
		reel4C1needCheck = new bool[3];
		rng.haveC1 = new bool[strips.reelXCount];
		rng.haveS1 = new bool[strips.reelXCount];
		rng.haveWild = new bool[strips.reelXCount];
		stoped = new bool[strips.reelXCount];
		rng.allS1Position = new bool[strips.reelXCount, strips.reelYCount];
		{
			uint[] stripData;
			long displayPointer;
      for (byte reelIdx = 0; reelIdx < rng.haveC1.Length; reelIdx++) {
				displayPointer = 0;
				if(state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
						stripData =  strips.getBaseGameStripByReelNum(reelIdx);
				}else{
						stripData = strips.getFreeGameStripByReelNum(reelIdx);
				}
				for(byte rowIdx =0;rowIdx<strips.reelYCount;rowIdx++)
				{
					// The row index wraps past the strip end: stop 29 plus row 2 on a strip of
					// length 30 reads index 1.
					if((rng.baseGameRNG [reelIdx]+rowIdx) >= stripData.Length)
					{
						displayPointer = (rng.baseGameRNG [reelIdx]+rowIdx)%stripData.Length;
					}else{
						displayPointer = rng.baseGameRNG [reelIdx]+rowIdx;
					}
					if(stripData [displayPointer] == 1)
					{
						// C1 on reel 2 marks every row listed under key "2" plus the row (row 1
						// gives "21"); reel 3 counts C1 only on a marked row.
						if(reelIdx==2)
						{
							rng.haveC1[reelIdx] =true;
							for(byte i=0;i<linesPosition.allPositions ["2" + rowIdx].Length ;i++)
							{
								reel4C1needCheck[linesPosition.allPositions ["2" + rowIdx][i]] = true;
							}
						}else if(reelIdx==3 &&reel4C1needCheck[rowIdx])
						{
							rng.haveC1[reelIdx] = true;
						}

					}else if(stripData [displayPointer] == 2)
					{
						// On reels past game.lineIndex, S1 and wild count only in row 1; on the
						// other reels any row counts.
						if(reelIdx > game.lineIndex)
						{
							if(rowIdx==1)
							{
								rng.haveS1 [reelIdx]=true;
								rng.allS1Position[reelIdx,rowIdx] =true;
							}
						}else{
							rng.haveS1 [reelIdx]=true;
							rng.allS1Position[reelIdx,rowIdx] =true;
						}

					}else if(stripData [displayPointer] == 0)
					{
						if(reelIdx > game.lineIndex)
						{
							if(rowIdx==1)
							{
								rng.haveWild [reelIdx]=true;
								rng.allS1Position[reelIdx,rowIdx] =true;
							}
						}else{
							rng.haveWild [reelIdx]=true;
							rng.allS1Position[reelIdx,rowIdx] =true;
						}
					}
				}

			}
		}

		// When hitAllReelStop is set, one event stops every reel; otherwise listeners are added
		// and the timed stop coroutine starts.
		if (rng.hitAllReelStop) 
		{
			dispatcher.Dispatch (GamesEvent.GameEvents.GET_RNG_STOP_ALL_REEL);
		} else {			
			dispatcher.AddListener (ButtonEvent.ButtonEvents.ON_REEL_TOUCH, onReelTouch);
			dispatcher.AddListener (GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);
			looping = true;
			UnityEngine.MonoBehaviour contextScript = contextView.GetComponent <GameBootstrap>();
			contextScript.StartCoroutine (delayMathod ());
		}

	}
	protected override void onReelTouch (strange.extensions.dispatcher.eventdispatcher.api.IEvent evt){
       
		// A tap is ignored when all reels are already being stopped, when that reel has already
		// stopped, or while waiting for the RNG.
		byte i = byte.Parse (evt.data.ToString());
		if (rng.hitAllReelStop) {
			return;
		}
		if (stoped [i]) {
			return;
		}

		if (rng.waitRNG) {
			return;
		}

		if (rng.haveC1[2] && rng.haveC1[3] && i==4) {
			if( state.currentScene == GamesEvent.GameScenes.BASE_GAME||(state.currentScene==GamesEvent.GameScenes.FREE_GAME && rng.freeSpinTimes[rng.freeSpinTimeSelect] <game.freegameTimesLimit))
			{
				dispatcher.Dispatch (ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW,i);
			}else{
				dispatcher.Dispatch(ReelEvent.ReelEvents.TOUCH_STOP_ONE_RELL, i);
			}
		} else {
			dispatcher.Dispatch (ReelEvent.ReelEvents.TOUCH_STOP_ONE_RELL, i);
		}
		stoped [i] = true;
	}

	protected IEnumerator delayMathod ()
	{
		// Walks nowStopIndex up to 4. Reels already stopped by a tap are skipped with no wait, and
		// the rest stop 0.5 seconds apart, or 3 seconds after a slow reel 4.
		yield return new WaitForSeconds (0.05f);
		dispatcher.AddListener (ButtonEvent.ButtonEvents.ON_REEL_TOUCH, onReelTouch);
		dispatcher.AddListener (GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);
		waitTime = 0.5f;
		while (looping) 
		{
			// The loop ends on all-stop, after index 4, or once looping is false; then it removes
			// the listeners and clears stoped.
			if (rng.hitAllReelStop || nowStopIndex >= 5 || !looping) 
			{
				dispatcher.RemoveListener (ButtonEvent.ButtonEvents.ON_REEL_TOUCH, onReelTouch);
				dispatcher.RemoveListener (GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);
				stoped = null;
				break;
			} 
			else 
			{
				if(stoped[nowStopIndex])
				{
					nowStopIndex++;
				}else{
					if (rng.haveC1[2] && rng.haveC1[3] && nowStopIndex == 4) {
						if( state.currentScene == GamesEvent.GameScenes.BASE_GAME||(state.currentScene==GamesEvent.GameScenes.FREE_GAME && rng.freeSpinTimes[rng.freeSpinTimeSelect] <game.freegameTimesLimit))
						{
							dispatcher.Dispatch (ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW,nowStopIndex);
							waitTime = 3f;
						}else{
							dispatcher.Dispatch (ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE, nowStopIndex);
							waitTime = 0.5f;
						}
						
					} else {
						dispatcher.Dispatch (ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE, nowStopIndex);
						waitTime = 0.5f;
					}
					stoped [nowStopIndex] = true;
					nowStopIndex++;
					yield return new WaitForSeconds (waitTime);
				}
			}

		}
		if (!looping) {
			dispatcher.RemoveListener (ButtonEvent.ButtonEvents.ON_REEL_TOUCH, onReelTouch);
			dispatcher.RemoveListener (GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED, allReelStoped);
		}
	}
}
