/*
 * When the mask object is destroyed, sends ON_DESTROY on its own dispatcher, so its mediator stops
 * listening.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;

/// <summary>
/// The mask over the reels.
/// </summary>
public class MaskView : View {
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    private void OnDestroy() {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
