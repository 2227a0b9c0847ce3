// Replacement for StrangeIoC (not served by a package registry), written from its callers: a sender of events.
namespace strange.extensions.dispatcher.api
{
    public interface IDispatcher
    {
        void Dispatch(object eventType);
        void Dispatch(object eventType, object data);
    }
}
