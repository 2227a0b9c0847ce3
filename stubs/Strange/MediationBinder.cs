// Replacement for StrangeIoC (not served by a package registry), written from its callers: binds view classes to
// mediator classes and gives a waking view its mediators.
using System;
using System.Collections.Generic;
using strange.extensions.injector.impl;

namespace strange.extensions.mediation.impl
{
    public class MediationBinder
    {
        private readonly Dictionary<Type, List<Type>> bindings = new Dictionary<Type, List<Type>>();
        private readonly InjectionBinder injectionBinder;

        public MediationBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        public void Bind<TView, TMediator>() where TView : View where TMediator : Mediator
        {
            if (!bindings.ContainsKey(typeof(TView)))
            {
                bindings[typeof(TView)] = new List<Type>();
            }
            bindings[typeof(TView)].Add(typeof(TMediator));
        }

        /// <summary>Injects the view, then adds, injects and registers each of its mediators.</summary>
        public void Trigger(View view)
        {
            injectionBinder.Inject(view, null);
            List<Type> mediators;
            if (!bindings.TryGetValue(view.GetType(), out mediators))
            {
                return;
            }
            foreach (Type type in mediators)
            {
                Mediator mediator = (Mediator)view.gameObject.AddComponent(type);
                injectionBinder.Inject(mediator, view);
                mediator.OnRegister();
            }
        }
    }
}
