using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ButtonEvents = ButtonEvent.ButtonEvents;

/// <summary>
/// The free game's start and complete board; a click on it starts the free game.
/// </summary>
public class FreeCompleteBoardView : View {
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    /// <summary>
    /// Sends a click to the mediator.
    /// </summary>
    private void OnMouseDown() {
        dispatcher.Dispatch(ButtonEvents.AUTO_BUTTON_ON_CLICK);
    }

    /// <summary>
    /// Lets the mediator unregister its listeners when this object is destroyed.
    /// </summary>
    private void OnDestroy() {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
