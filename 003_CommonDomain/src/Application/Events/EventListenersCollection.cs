/*
 * Listener set for Event that defers changes made while it is being enumerated.
 * PostponeModifications increments a counter; while the counter is positive, Add, Remove and Clear
 * are recorded as actions instead of being applied. When ResumeModifications brings the counter
 * back to zero, the recorded actions are replayed in order against the set. This lets listeners
 * unsubscribe or subscribe during an enumeration that is already running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.Application.Events
{

    /// <summary>
    /// One deferred Add, Remove or Clear, recorded with its listener and its uniqueness flag.
    /// </summary>
    public struct EventListenerCollectionPostponedAction<TListener>
    {
        private readonly EventListenerCollectionActionKind _kind;
        private readonly TListener _listener;
        private readonly bool _verifyListenerIsUnique;

        public EventListenerCollectionPostponedAction(EventListenerCollectionActionKind kind, TListener listener, bool verifyListenerIsUnique = false)
        {
            _kind = kind;
            _listener = listener;
            _verifyListenerIsUnique = verifyListenerIsUnique;
        }

        /// <summary>
        /// Calls the collection's public methods; Apply runs only when the counter is back to zero,
        /// so each change takes effect immediately.
        /// </summary>
        public void Apply(EventListenersCollection<TListener> collection)
        {
            switch (_kind)
            {
                case EventListenerCollectionActionKind.Clear:
                    collection.Clear();
                    return;
                case EventListenerCollectionActionKind.Add:
                    collection.Add(_listener, _verifyListenerIsUnique);
                    return;
                case EventListenerCollectionActionKind.Remove:
                    collection.Remove(_listener);
                    return;
                default:
                    throw new ArgumentOutOfRangeException("_kind", _kind, string.Format("Unknown Kind: {0}", _kind));
            }
        }
    }
 

    public class EventListenersCollection<TListener> : IEnumerable<TListener>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("EventListenersCollection");
        /// <summary>
        /// HashSet gives uniqueness and fast lookup, but its enumeration order is not defined, so
        /// listeners should not rely on being called in a particular order.
        /// </summary>
        private readonly HashSet<TListener> _listeners = new HashSet<TListener>();
        /// <summary>
        /// Created on the first PostponeModifications and reused afterwards; it is cleared after
        /// each replay.
        /// </summary>
        private List<EventListenerCollectionPostponedAction<TListener>> _postponedActions;
        /// <summary>
        /// Nesting depth of postponement; modifications are deferred whenever it is above zero.
        /// </summary>
        private int _modificationsPostponedCounter;

        public bool HasItems
        {
            get
            {
                return _listeners.Count > 0;
            }
        }

        public void Add(TListener listener, bool verifyListenerIsUnique = true)
        {
            // The uniqueness check is deferred too, so a duplicate Add made during enumeration
            // throws only at replay, from inside ResumeModifications.
            if (AreModificationsPostponed)
            {
                var action = new EventListenerCollectionPostponedAction<TListener>(EventListenerCollectionActionKind.Add, listener, verifyListenerIsUnique);
                _postponedActions.Add(action);
                return;
            }
            if (verifyListenerIsUnique && _listeners.Contains(listener))
            {
                throw new InvalidOperationException("Listener is already subscribed. Do not forget to unsubscribe listener to avoid memory leaks.");
            }
            // HashSet.Add ignores a duplicate, so with verification off a second Add of the same
            // listener has no effect.
            _listeners.Add(listener);
        }

		bool AreModificationsPostponed
        {
            get
            {
                return _modificationsPostponedCounter > 0;
            }
        }

        public void Remove(TListener listener)
        {
            if (AreModificationsPostponed)
            {
                // Removing a listener that is not present has no effect, whether deferred or not.
                var action = new EventListenerCollectionPostponedAction<TListener>(EventListenerCollectionActionKind.Remove, listener);
                _postponedActions.Add(action);
                return;
            }
            _listeners.Remove(listener);
        }

        public void Clear()
        {
            if (AreModificationsPostponed)
            {
                // A Clear action needs no listener, so default(TListener) is used as a placeholder
                // and Apply ignores it.
                var action = new EventListenerCollectionPostponedAction<TListener>(EventListenerCollectionActionKind.Clear, default(TListener));
                _postponedActions.Add(action);
                return;
            }
            _listeners.Clear();
        }

        /// <summary>
        /// Must be paired with ResumeModifications; Event does this in a try/finally.
        /// </summary>
        public void PostponeModifications()
        {
            _modificationsPostponedCounter++;
            if (_postponedActions == null)
            {
                _postponedActions = new List<EventListenerCollectionPostponedAction<TListener>>();
            }
        }

        /// <summary>
        /// An unmatched call only logs a warning, so the counter never goes negative.
        /// </summary>
        public void ResumeModifications()
        {
            if (_modificationsPostponedCounter == 0)
            {
                _logger.Warn("ResumeModifications was called more times than PostponeModifications");
                return;
            }
            _modificationsPostponedCounter--;	
            // Only the outermost resume replays the queue. For example, with two nested postpones,
            // the first resume just brings the counter from 2 to 1.
            if (AreModificationsPostponed)
            {
                return;
            }
            if (_postponedActions.Count == 0)
            {
                return;
            }
            // The replay runs with the counter at zero, so each action changes the set directly.
            // Actions apply in the order they were recorded, so an Add followed by a Clear leaves
            // the set empty.
            foreach (var postponedAction in _postponedActions)
            {
                postponedAction.Apply(this);
            }
            // Emptying the queue prevents the actions from being replayed at the next resume.
            _postponedActions.Clear();
        }

        public IEnumerator<TListener> GetEnumerator()
        {
            return _listeners.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
