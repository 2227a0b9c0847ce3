// Replacement for StrangeIoC (not served by a package registry), written from its callers: a dispatcher with listeners.
using strange.extensions.dispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEventDispatcher : IDispatcher
    {
        void AddListener(object evt, EventCallback callback);
        void AddListener(object evt, EmptyCallback callback);
        void RemoveListener(object evt, EventCallback callback);
        void RemoveListener(object evt, EmptyCallback callback);
        void UpdateListener(bool toAdd, object evt, EventCallback callback);
        void UpdateListener(bool toAdd, object evt, EmptyCallback callback);
    }
}
