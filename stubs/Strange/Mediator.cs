// Replacement for StrangeIoC (not served by a package registry), written from its callers: a mediator is a component
// on its view's object, injected with that view, then registered.
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class Mediator : MonoBehaviour
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
