using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;

/// <summary>
/// The frame that shows a reel is expected to bring a scatter; its name ends with the reel's digit.
/// </summary>
public class ReelExpectView : View {
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    /// <summary>
    /// Lets the mediator unregister its listeners when this object is destroyed.
    /// </summary>
    private void OnDestroy() {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
