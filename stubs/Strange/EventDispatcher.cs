// Replacement for StrangeIoC (not served by a package registry), written from its callers: a dispatch runs the
// commands bound to the event first, then every listener in the order added; a listener is added once.
using System;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    /// <summary>
    /// Each dispatch wraps its data in a new event, even when the data is itself an event, which is
    /// unlike StrangeIoC, where an IEvent passed as data is sent as the event itself.
    /// </summary>
    public class EventDispatcher : IEventDispatcher
    {
        private readonly Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>>();

        /// <summary>Runs the commands bound to an event; set by the context for its own dispatcher.</summary>
        internal Action<IEvent> triggerCommands;

        public void Dispatch(object eventType)
        {
            Dispatch(eventType, null);
        }

        public void Dispatch(object eventType, object data)
        {
            IEvent evt = new TmEvent { type = eventType, data = data };
            if (triggerCommands != null)
            {
                triggerCommands(evt);
            }
            List<Delegate> list;
            if (!listeners.TryGetValue(eventType, out list))
            {
                return;
            }
            foreach (Delegate callback in list.ToArray())
            {
                if (!list.Contains(callback))
                {
                    continue;
                }
                EventCallback withEvent = callback as EventCallback;
                if (withEvent != null)
                {
                    withEvent(evt);
                }
                else
                {
                    ((EmptyCallback)callback)();
                }
            }
        }

        public void AddListener(object evt, EventCallback callback)
        {
            Add(evt, callback);
        }

        public void AddListener(object evt, EmptyCallback callback)
        {
            Add(evt, callback);
        }

        public void RemoveListener(object evt, EventCallback callback)
        {
            Remove(evt, callback);
        }

        public void RemoveListener(object evt, EmptyCallback callback)
        {
            Remove(evt, callback);
        }

        public void UpdateListener(bool toAdd, object evt, EventCallback callback)
        {
            if (toAdd) Add(evt, callback); else Remove(evt, callback);
        }

        public void UpdateListener(bool toAdd, object evt, EmptyCallback callback)
        {
            if (toAdd) Add(evt, callback); else Remove(evt, callback);
        }

        private void Add(object evt, Delegate callback)
        {
            if (!listeners.ContainsKey(evt))
            {
                listeners[evt] = new List<Delegate>();
            }
            if (!listeners[evt].Contains(callback))
            {
                listeners[evt].Add(callback);
            }
        }

        private void Remove(object evt, Delegate callback)
        {
            if (listeners.ContainsKey(evt))
            {
                listeners[evt].Remove(callback);
            }
        }
    }
}
