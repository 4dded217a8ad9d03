/*
 * Keeps a list of listener registrations against ordered-delegate sources and adds or removes all
 * of them on their sources in one batch. The Register overloads only append an entry, so nothing
 * reaches a source until AttachToSource hands each entry to its source's DoAdd in registration
 * order. DetachFromSource later hands the same listener reference to DoRemove. The isAttached flag
 * turns repeated attach or detach calls into no-ops, so an entry registered while attached is not
 * added to its source until the dispatcher is detached and attached again.
 */
using System;
using System.Collections.Generic;

namespace Dallato
{
    public class EventDispatcher
    {
        /// <summary>
        /// One registration. condition stays null for entries made through the plain RegisterEvent
        /// overloads and is passed to DoAdd as it is.
        /// </summary>
        struct Data
        {
            public BaseOrderedDelegate source;
            public Delegate listener;
            public int priority;
            public Predicate condition;
        }

        /// <summary>
        /// Entries are never removed or deduplicated, so registering the same listener twice leads
        /// to two DoAdd calls on every attach.
        /// </summary>
        List<Data> events = new List<Data>();

        /// <summary>
        /// True from a successful AttachToSource until the next DetachFromSource.
        /// </summary>
        bool isAttached;

        /// <summary>
        /// Only records the entry; source is not touched until AttachToSource.
        /// </summary>
        public void RegisterEvent(OrderedDelegate source, Action listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority
            });
        }

        public void RegisterEventWithCondition(OrderedDelegate source, Predicate condition, Action listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority,
                condition = condition
            });
        }

        /// <summary>
        /// The typed overloads tie the listener's parameter types to the source's at compile time.
        /// The entry then keeps the listener as a plain Delegate, so every arity fits in one list.
        /// </summary>
        public void RegisterEvent<T>(OrderedDelegate<T> source, Action<T> listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority
            });
        }

        public void RegisterEventWithCondition<T>(OrderedDelegate<T> source, Predicate condition, Action<T> listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority,
                condition = condition
            });
        }

        public void RegisterEvent<T1, T2>(OrderedDelegate<T1, T2> source, Action<T1, T2> listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority
            });
        }

        public void RegisterEventWithCondition<T1, T2>(OrderedDelegate<T1, T2> source, Predicate condition, Action<T1, T2> listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority,
                condition = condition
            });
        }

        public void RegisterEvent<T1, T2, T3>(OrderedDelegate<T1, T2, T3> source, Action<T1, T2, T3> listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority
            });
        }

        public void RegisterEventWithCondition<T1, T2, T3>(OrderedDelegate<T1, T2, T3> source, Predicate condition, Action<T1, T2, T3> listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority,
                condition = condition
            });
        }

        public void RegisterEvent<T1, T2, T3, T4>(OrderedDelegate<T1, T2, T3, T4> source, Action<T1, T2, T3, T4> listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority
            });
        }

        public void RegisterEventWithCondition<T1, T2, T3, T4>(OrderedDelegate<T1, T2, T3, T4> source, Predicate condition, Action<T1, T2, T3, T4> listener, int priority = BaseOrderedDelegate.DEFAULT_PRIORITY)
        {
            events.Add(new Data
            {
                source = source,
                listener = listener,
                priority = priority,
                condition = condition
            });
        }

        public void AttachToSource()
        {
            if (isAttached)
            {
                return;
            }

            events.ForEach(e =>
            {
                // Each entry carries its own priority and condition, so listeners from one
                // dispatcher can sit at different positions on the same source.
                e.source.DoAdd(e.priority, e.listener, e.condition);
            });

            isAttached = true;
        }

        public void DetachFromSource()
        {
            if (!isAttached)
            {
                return;
            }

            events.ForEach(e =>
            {
                // Removal passes only the listener, which is the same reference given to DoAdd;
                // priority and condition play no part in it.
                e.source.DoRemove(e.listener);
            });

            isAttached = false;
        }
    }
}
