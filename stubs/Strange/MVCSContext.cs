// Replacement for StrangeIoC (not served by a package registry), written from its callers: a context binds its
// dispatcher and view; the game's context adds its bindings, then it starts with ContextEvent.START. The newest
// context is the one that waking views hand themselves to.
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class MVCSContext
    {
        public static MVCSContext firstContext;

        public MVCSContext(MonoBehaviour view)
        {
            firstContext = this;
            contextView = view.gameObject;
            injectionBinder = new InjectionBinder();
            mediationBinder = new MediationBinder(injectionBinder);
            commandBinder = new CommandBinder(injectionBinder);
            EventDispatcher contextDispatcher = new EventDispatcher();
            contextDispatcher.triggerCommands = commandBinder.Trigger;
            dispatcher = contextDispatcher;
            injectionBinder.BindValue(typeof(IEventDispatcher), ContextKeys.CONTEXT_DISPATCHER, dispatcher);
            injectionBinder.BindValue(typeof(GameObject), ContextKeys.CONTEXT_VIEW, contextView);
            injectionBinder.BindFactory<IEventDispatcher, EventDispatcher>();
        }

        public GameObject contextView { get; private set; }
        public IEventDispatcher dispatcher { get; private set; }
        public InjectionBinder injectionBinder { get; private set; }
        public MediationBinder mediationBinder { get; private set; }
        public CommandBinder commandBinder { get; private set; }

        /// <summary>Sends ContextEvent.START, which runs the commands bound to it.</summary>
        public virtual void Launch()
        {
            dispatcher.Dispatch(ContextEvent.START);
        }
    }
}
