/*
 * Routes events to callbacks by type. Subscribers store Action<T> delegates in lists keyed by
 * typeof(T) or by an explicit key, and Publish invokes the list stored under typeof(T). Every
 * change to the subscriber table happens under a lock on the dictionary. Publish copies the list
 * under that lock and runs the handlers outside it, so a handler can subscribe or unsubscribe
 * without deadlocking or breaking the enumeration. AuthEvent carries a Context. ThreadSafeEvent
 * owns an AutoResetEvent, which its Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace RASAdminEngine.Core
{
    public class AuthEvent : EventBase
    {
        public Context Context { get; internal set; }

        public AuthEvent(Context context)
        {
            Context = context;            
        }        
    }

    public abstract class ThreadSafeEvent : EventBase, IDisposable
    {
        public AutoResetEvent autoResetEvent { get; internal set; }

        public ThreadSafeEvent()
        {
            autoResetEvent = new AutoResetEvent(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (autoResetEvent != null)
                {
                    autoResetEvent.Dispose();
                }
            }
        }
    }

    public abstract class EventBase
    {
        internal PSNotifType EventType;
    }

    public class EventBus : IEventBus
    {
        readonly Dictionary<Type, List<object>> m_subscribers;

        public EventBus()
        {
            m_subscribers = new Dictionary<Type, List<object>>();
        }

        /// <summary>
        /// Publish&lt;T&gt; only reads the list keyed by typeof(T), so a delegate stored here is
        /// invoked only when key is the same type that Publish is later called with.
        /// </summary>
        public void Subscribe<T>(Type key, Action<T> action) where T : EventBase
        {
            lock (m_subscribers)
            {
                if (!m_subscribers.ContainsKey(key))
                    m_subscribers[key] = new List<object>();

                m_subscribers[key].Add(action);
            }
        }

        public void Subscribe<T>(Action<T> action) where T : EventBase
        {
            lock (m_subscribers)
            {
                if (!m_subscribers.ContainsKey(typeof(T)))
                    m_subscribers[typeof(T)] = new List<object>();

                m_subscribers[typeof(T)].Add(action);
            }
        }

        /// <summary>
        /// Dispatch uses the compile-time T, not e.GetType(), so publishing a derived event through
        /// a base-typed variable reaches only the base type's subscribers.
        /// </summary>
        public virtual void Publish<T>(T e) where T : EventBase
        {
            var currentSubscribers = new List<object>();

            lock (m_subscribers)
            {
                if (!m_subscribers.ContainsKey(typeof(T)))
                    return;

                foreach (var action in m_subscribers[typeof(T)])
                {
                    currentSubscribers.Add(action);
                }
            }

            // Handlers run on the publishing thread in subscription order, and an exception from
            // one handler stops the remaining ones.
            foreach (var action in currentSubscribers)
            {
                ((Action<T>)action)(e);
            }
        }

        public void UnSubscribe<T>(Action<T> action) where T : EventBase
        {
            lock (m_subscribers)
            {
                List<object> subscribers = null;

                if (!m_subscribers.TryGetValue(typeof(T), out subscribers))
                    return;

                // Delegate equality compares target and method, so a separately written lambda
                // with an identical body does not match. Only the first match is removed, even if
                // the same delegate was added twice.
                var subscriber = subscribers.FirstOrDefault(sub => ((Action<T>)sub).Equals(action));
                if (subscriber != null)
                    subscribers.Remove(subscriber);
            }
        }

        public void Clear()
        {
            lock (m_subscribers)
            {
                m_subscribers.Clear();
            }
        }
    }
}
