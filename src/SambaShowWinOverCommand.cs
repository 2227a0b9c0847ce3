/*
 * Execute subscribes startWaitShowWinOver and the scene-change events. startWaitShowWinOver adds
 * cancel and scene listeners, routes SHOW_WIN_CREDIT_OVER and SHOW_WIN_LINE_OVER to checkAllDone,
 * sets isLoop and retains the command. changeScene clears isLoop, removes every listener these
 * methods added, and releases the command, so it ends the wait on whichever scene or cancel event
 * arrives first.
 */
using UnityEngine;

public class SambaShowWinOverCommand : ShowWinOverCommand
{
	public SambaShowWinOverCommand ()
	{

	}

	public override void Execute ()
	{
		dispatcher.AddListener (GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE, startWaitShowWinOver);
		dispatcher.AddListener (GamesEvent.GameEvents.CHANGE_FREE, changeScene);
		dispatcher.AddListener (GamesEvent.GameEvents.CHANGE_TO_GAMBLE, changeScene);
		dispatcher.AddListener (GamesEvent.GameEvents.RETURN_TO_BASE_GAME, changeScene);
	}

	protected override void startWaitShowWinOver ()
	{
		dispatcher.AddListener (GamesEvent.GameEvents.CANCEL_SHOW_WIN, changeScene);
		dispatcher.AddListener (GamesEvent.GameEvents.CHANGE_FREE, changeScene);
		dispatcher.AddListener (GamesEvent.GameEvents.CHANGE_TO_GAMBLE, changeScene);
		dispatcher.AddListener (GamesEvent.GameEvents.SHOW_WIN_CREDIT_OVER, checkAllDone);
		dispatcher.AddListener (GamesEvent.GameEvents.SHOW_WIN_LINE_OVER, checkAllDone);
		isLoop = true;
		Retain ();
	}
		
	protected override void changeScene ()
	{
		isLoop = false;
		dispatcher.RemoveListener (GamesEvent.GameEvents.CANCEL_SHOW_WIN, changeScene);
		dispatcher.RemoveListener (GamesEvent.GameEvents.CHANGE_FREE, changeScene);
		dispatcher.RemoveListener (GamesEvent.GameEvents.CHANGE_TO_GAMBLE, changeScene);
		dispatcher.RemoveListener (GamesEvent.GameEvents.RETURN_TO_BASE_GAME, changeScene);


		dispatcher.RemoveListener (GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE, startWaitShowWinOver);
		dispatcher.RemoveListener (GamesEvent.GameEvents.SHOW_WIN_CREDIT_OVER, checkAllDone);
		dispatcher.RemoveListener (GamesEvent.GameEvents.SHOW_WIN_LINE_OVER, checkAllDone);

		// Release pairs with the Retain in startWaitShowWinOver and lets the framework free the
		// command.
		Release ();
	}

}
