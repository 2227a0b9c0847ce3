// Replacement for StrangeIoC (not served by a package registry), written from its callers: binds events to command
// classes, run in the order bound; a retained command is kept here until it is released, and a pooled command's
// instance is run again once it is not retained.
using System;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.impl;

namespace strange.extensions.command.impl
{
    public class CommandBinder
    {
        private readonly Dictionary<object, List<Type>> bindings = new Dictionary<object, List<Type>>();
        private readonly List<Command> retained = new List<Command>();
        private readonly HashSet<Type> pooled = new HashSet<Type>();
        private readonly Dictionary<Type, Command> free = new Dictionary<Type, Command>();
        private readonly InjectionBinder injectionBinder;

        public CommandBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        /// <summary>The commands now retained.</summary>
        public IList<Command> retainedCommands
        {
            get { return retained.AsReadOnly(); }
        }

        public void Bind<TCommand>(object evt) where TCommand : Command, new()
        {
            if (!bindings.ContainsKey(evt))
            {
                bindings[evt] = new List<Type>();
            }
            bindings[evt].Add(typeof(TCommand));
        }

        /// <summary>Pools the command: one instance serves each event while it is not retained.</summary>
        public void Pooled<TCommand>() where TCommand : Command
        {
            pooled.Add(typeof(TCommand));
        }

        /// <summary>Makes (or takes from the pool), injects and executes each command bound to the event.</summary>
        public void Trigger(IEvent evt)
        {
            List<Type> commands;
            if (!bindings.TryGetValue(evt.type, out commands))
            {
                return;
            }
            foreach (Type type in commands.ToArray())
            {
                Command command;
                if (!free.Remove(type, out command))
                {
                    command = (Command)Activator.CreateInstance(type);
                    command.commandBinder = this;
                }
                injectionBinder.Inject(command, evt);
                command.Execute();
                if (!command.retain)
                {
                    ReleaseCommand(command);
                }
                else if (!retained.Contains(command))
                {
                    retained.Add(command);
                }
            }
        }

        internal void ReleaseCommand(Command command)
        {
            retained.Remove(command);
            if (pooled.Contains(command.GetType()))
            {
                free[command.GetType()] = command;
            }
        }
    }
}
