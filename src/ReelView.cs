using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ButtonEvents = ButtonEvent.ButtonEvents;

/// <summary>
/// One reel; its symbols are its children, and a click on it stops it.
/// </summary>
public class ReelView : View {
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    /// <summary>
    /// The reel's place from the left, as the scene sets it.
    /// </summary>
    public int reelNum;

    /// <summary>
    /// Sends a click to the mediator.
    /// </summary>
    private void OnMouseDown() {
        dispatcher.Dispatch(ButtonEvents.ON_REEL_TOUCH);
    }

    /// <summary>
    /// Lets the mediator unregister its listeners when this object is destroyed.
    /// </summary>
    private void OnDestroy() {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
