// Replacement for StrangeIoC (not served by a package registry), written from its callers: the object that holds a context.
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public MVCSContext context { get; set; }
    }
}
