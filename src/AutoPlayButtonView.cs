using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ButtonEvents = ButtonEvent.ButtonEvents;

/// <summary>
/// The auto-play button; the end of a click is sent too.
/// </summary>
public class AutoPlayButtonView : View {
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    /// <summary>
    /// Sends a click to the mediator.
    /// </summary>
    private void OnMouseDown() {
        dispatcher.Dispatch(ButtonEvents.AUTO_BUTTON_ON_CLICK);
    }

    /// <summary>
    /// Sends the end of a click to the mediator.
    /// </summary>
    private void OnMouseUp() {
        dispatcher.Dispatch(ButtonEvents.BUTTON_ON_EXIT);
    }

    /// <summary>
    /// Lets the mediator unregister its listeners when this object is destroyed.
    /// </summary>
    private void OnDestroy() {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
