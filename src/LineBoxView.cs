/*
 * Relays to its line box mediator: each flickerDone call sends one FLICKER_ONCE, and destruction
 * sends ON_DESTROY so that the mediator unsubscribes.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class LineBoxView : View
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
