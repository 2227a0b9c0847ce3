// Replacement for StrangeIoC (not served by a package registry), written from its callers: an event and its data.
namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEvent
    {
        object type { get; set; }
        object data { get; set; }
    }
}
