/*
 * Relays animation progress and teardown to the payline mediator: flickerDone sends one
 * FLICKER_ONCE per call, and OnDestroy sends ON_DESTROY so that the mediator unsubscribes.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using App.Message;

public class LineView : View
{
	[Inject]
	public IEventDispatcher dispatcher {get;set;}

	public void flickerDone()
	{
		dispatcher.Dispatch(LineEvent.LineEvents.FLICKER_ONCE);
	}
	private void OnDestroy()
	{
		this.dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);	
	}
}
