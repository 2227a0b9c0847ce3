// Replacement for StrangeIoC (not served by a package registry), written from its callers: a listener that takes nothing.
namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public delegate void EmptyCallback();
}
