// Replacement for StrangeIoC (not served by a package registry), written from its callers: the event that
// starts a context.
namespace strange.extensions.context.api
{
    public enum ContextEvent
    {
        START
    }
}
