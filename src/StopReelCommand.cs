using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Stops the reels at the server's reply; a touch on a reel stops that reel at once. A game's command
/// works out the reply and the order of the stops.
/// </summary>
public class StopReelCommand : EventCommand
{
	[Inject]
	public IMathRNG rng { get; set; }
	[Inject]
	public IMathStrips strips { get; set; }
	[Inject]
	public IGameState state { get; set; }
	[Inject]
	public IGameData game { get; set; }
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	/// <summary>
	/// Which reels were told to stop.
	/// </summary>
	protected bool[] stoped;
	/// <summary>
	/// Whether reels are still to be stopped.
	/// </summary>
	protected bool looping;
	/// <summary>
	/// The next reel to stop in order.
	/// </summary>
	protected byte nowStopIndex;
	/// <summary>
	/// The wait before the next reel stops, in seconds.
	/// </summary>
	protected float waitTime;

	/// <summary>
	/// The event's data is the reel touched; it stops at once unless it was told to stop already.
	/// </summary>
	protected virtual void onReelTouch (IEvent evt)
	{
		byte i = byte.Parse (evt.data.ToString ());
		if (!stoped [i]) {
			dispatcher.Dispatch (ReelEvent.ReelEvents.TOUCH_STOP_ONE_RELL, i);
			stoped [i] = true;
		}
	}

	/// <summary>
	/// Every reel has stopped: no more stops are sent.
	/// </summary>
	protected void allReelStoped ()
	{
		looping = false;
	}
}
