// Replacement for StrangeIoC (not served by a package registry), written from its callers: the event that a dispatch sends.
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    public class TmEvent : IEvent
    {
        public object type { get; set; }
        public object data { get; set; }
    }
}
