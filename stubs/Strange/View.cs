// Replacement for StrangeIoC (not served by a package registry), written from its callers: a view hands itself to
// the context when it wakes, which injects it and gives it its mediators.
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        private bool registered;

        protected virtual void Awake()
        {
            if (!registered && MVCSContext.firstContext != null)
            {
                registered = true;
                MVCSContext.firstContext.mediationBinder.Trigger(this);
            }
        }
    }
}
