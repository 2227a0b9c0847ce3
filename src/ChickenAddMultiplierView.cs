/*
 * Relays two signals on the view's own dispatcher: REEL_ADD_SYMBOL_OVER when playOnecOver is
 * called, and ON_DESTROY when Unity destroys the object, so its mediator can unsubscribe.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ReelEvents = ReelEvent.ReelEvents;

public class ChickenAddMultiplierView : View {
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    public void playOnecOver() {
        dispatcher.Dispatch(ReelEvents.REEL_ADD_SYMBOL_OVER);
    }

    private void OnDestroy() {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
