using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ReelEvents = ReelEvent.ReelEvents;

/// <summary>
/// One symbol of a reel, named "Sym_" with its reel digit and its place from the top.
/// </summary>
public class SymbolView : View {
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    /// <summary>
    /// Animation event at the end of each rolling cycle.
    /// </summary>
    public void changeIcon() {
        dispatcher.Dispatch(ReelEvents.CHANGE_ICON);
    }

    /// <summary>
    /// Animation event at the end of the stop clip.
    /// </summary>
    public void stopDone() {
        dispatcher.Dispatch(ReelEvents.SYMBOL_STOP_DONE);
    }

    /// <summary>
    /// Lets the mediator unregister its listeners when this object is destroyed.
    /// </summary>
    private void OnDestroy() {
        dispatcher.Dispatch(GameEvents.ON_DESTROY);
    }
}
