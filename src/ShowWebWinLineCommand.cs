using System.Collections;
using UnityEngine;
using strange.extensions.command.impl;
using GameWebSocketServer;
using GamesEvent;
using LineEvent;

/// <summary>
/// Shows the win lines of the server's reply. With several lines, all are shown first; then the credit
/// roll starts and the lines flicker three times one after another, the next on
/// FLICKER_THREE_TIME_DONE, with SHOW_WIN_LINE_OVER once every line was shown, until TAKE_WIN, SPIN or a
/// scene change ends the show. A game's command works out the wins.
/// </summary>
public class ShowWebWinLineCommand : EventCommand
{
	[Inject]
	public IMathRNG rng { get; set; }
	[Inject]
	public IMathStrips strips { get; set; }
	[Inject]
	public IGameState state { get; set; }
	[Inject]
	public IGameData game { get; set; }
	[Inject]
	public IBaseGameHistory baseHistory { get; set; }
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	/// <summary>
	/// The free game's win of this spin.
	/// </summary>
	protected double currentWin;
	protected bool hitFreeGame;
	/// <summary>
	/// Whether the lines are shown one after another.
	/// </summary>
	protected bool loop;
	/// <summary>
	/// How many lines have been shown.
	/// </summary>
	protected int showCount;

	/// <summary>
	/// Listens for the line show and, when listening starts, shows the lines one after another once all
	/// have shown for two seconds.
	/// </summary>
	protected void Listen (bool IsListen)
	{
		dispatcher.UpdateListener (IsListen, LineEvents.FLICKER_THREE_TIME_DONE, showNextLine);
		dispatcher.UpdateListener (IsListen, GameEvents.TAKE_WIN, endShow);
		dispatcher.UpdateListener (IsListen, GameEvents.SPIN, endShow);
		dispatcher.UpdateListener (IsListen, GameEvents.CHANGE_FREE, endShow);
		dispatcher.UpdateListener (IsListen, GameEvents.CHANGE_TO_GAMBLE, endShow);
		dispatcher.UpdateListener (IsListen, GameEvents.RETURN_TO_BASE_GAME, endShow);
		if (IsListen) {
			contextView.GetComponent<GameBootstrap> ().StartCoroutine (delayShowLines ());
		}
	}

	private IEnumerator delayShowLines ()
	{
		yield return new WaitForSeconds (2f);
		if (loop) {
			dispatcher.Dispatch (GameEvents.START_LISTENER_SHOW_WIN_DONE);
			showNextLine ();
		}
	}

	private void showNextLine ()
	{
		if (!loop) {
			return;
		}
		if (showCount == rng.winLineDatas.Count) {
			dispatcher.Dispatch (GameEvents.SHOW_WIN_LINE_OVER);
		}
		ServerResponseWinLineDetail next = rng.nextWinData ();
		next.firstWinSymbolIndex = next.Position [0];
		showCount++;
		dispatcher.Dispatch (LineEvents.FLICKER_THREE_TIME, next);
	}

	private void endShow ()
	{
		loop = false;
		Listen (false);
		Release ();
	}

	/// <summary>
	/// A free-game retrigger's times are added: the win show goes on.
	/// </summary>
	protected void reTriggerDone ()
	{
		dispatcher.RemoveListener (GameEvents.ADD_RETRIGGER_TIMES_DONE, reTriggerDone);
		if (rng.winLineDatas.Count == 1) {
			dispatcher.Dispatch (GameEvents.START_LISTENER_SHOW_WIN_DONE);
			Release ();
		} else {
			Listen (true);
		}
	}
}
