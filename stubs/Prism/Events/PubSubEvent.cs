// Stand-in for Prism (Prism.Events), which is not available here: only the members this program calls.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    /// <summary>
    /// An event with a payload: Publish calls every subscribed action, in the order of subscribing,
    /// on the publisher's thread.
    /// </summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                _subscribers.Add(action);
            }
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            // A copy, so a subscriber may subscribe further actions while it is called.
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }
            foreach (Action<TPayload> subscriber in subscribers)
            {
                subscriber(payload);
            }
        }
    }
}
