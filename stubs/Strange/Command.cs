// Replacement for StrangeIoC (not served by a package registry), written from its callers: a command runs once per
// event; Retain keeps it until Release.
namespace strange.extensions.command.impl
{
    public class Command
    {
        internal CommandBinder commandBinder;

        public bool retain { get; private set; }

        public virtual void Execute()
        {
        }

        public virtual void Retain()
        {
            retain = true;
        }

        public virtual void Release()
        {
            retain = false;
            commandBinder.ReleaseCommand(this);
        }
    }
}
