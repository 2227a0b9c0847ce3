// Replacement for StrangeIoC (not served by a package registry), written from its callers: the names of the
// context's own dispatcher and view.
namespace strange.extensions.context.api
{
    public enum ContextKeys
    {
        CONTEXT_DISPATCHER,
        CONTEXT_VIEW
    }
}
