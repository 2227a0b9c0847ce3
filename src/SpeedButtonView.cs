using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ButtonEvents = ButtonEvent.ButtonEvents;

/// <summary>
/// The speed button.
/// </summary>
public class SpeedButtonView : View {
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    /// <summary>
    /// Sends a click to the mediator.
    /// </summary>
    private void OnMouseDown() {
        dispatcher.Dispatch(ButtonEvents.BUTTON_ON_CLICK);
    }

    /// <summary>
    /// Lets the mediator unregister its listeners when this object is destroyed.
    /// </summary>
    private void OnDestroy() {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
