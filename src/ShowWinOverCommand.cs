using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GamesEvent;

/// <summary>
/// Waits, from START_LISTENER_SHOW_WIN_DONE, for both the credit roll (SHOW_WIN_CREDIT_OVER) and the
/// line show (SHOW_WIN_LINE_OVER) to be over, then sends SHOW_WIN_DONE; a scene change ends the wait.
/// </summary>
public class ShowWinOverCommand : EventCommand
{
	/// <summary>
	/// Whether the command waits for the win show to be over. Each wait starts and ends with neither
	/// part over, as a pooled command waits again in later rounds.
	/// </summary>
	protected bool isLoop {
		get { return waiting; }
		set { waiting = value; creditOver = lineOver = false; }
	}
	private bool waiting;
	private bool creditOver;
	private bool lineOver;

	public override void Execute ()
	{
		dispatcher.AddListener (GameEvents.START_LISTENER_SHOW_WIN_DONE, startWaitShowWinOver);
	}

	protected virtual void startWaitShowWinOver ()
	{
		dispatcher.AddListener (GameEvents.SHOW_WIN_CREDIT_OVER, checkAllDone);
		dispatcher.AddListener (GameEvents.SHOW_WIN_LINE_OVER, checkAllDone);
		isLoop = true;
		Retain ();
	}

	/// <summary>
	/// Notes which part is over; once both are, ends the wait and sends SHOW_WIN_DONE.
	/// </summary>
	protected void checkAllDone (IEvent evt)
	{
		if (GameEvents.SHOW_WIN_CREDIT_OVER.Equals (evt.type)) {
			creditOver = true;
		} else {
			lineOver = true;
		}
		if (isLoop && creditOver && lineOver) {
			changeScene ();
			dispatcher.Dispatch (GameEvents.SHOW_WIN_DONE);
		}
	}

	/// <summary>
	/// Ends the wait, with every listener removed.
	/// </summary>
	protected virtual void changeScene ()
	{
		isLoop = false;
		dispatcher.RemoveListener (GameEvents.START_LISTENER_SHOW_WIN_DONE, startWaitShowWinOver);
		dispatcher.RemoveListener (GameEvents.SHOW_WIN_CREDIT_OVER, checkAllDone);
		dispatcher.RemoveListener (GameEvents.SHOW_WIN_LINE_OVER, checkAllDone);
		Release ();
	}
}
