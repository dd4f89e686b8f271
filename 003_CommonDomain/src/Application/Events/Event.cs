/*
 * Generic event that keeps a set of listeners and calls an action on each one. Every public method
 * first checks the calling thread against the ThreadKind fixed at construction. Listeners live in
 * an EventListenersCollection, which is created on the first AddListener and released once a
 * removal leaves it empty. While ForEachListener iterates, changes to the collection are postponed
 * and then applied after the loop, so listeners can subscribe or unsubscribe from inside a
 * callback.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using static Core.Framework.Extension.Extensions.ObjectExtensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.TestInstrumentation;
using JetBrains.Annotations;

namespace Common.Domain.Application.Events
{
	[DebuggerNonUserCode]
    [DebuggerStepThrough]
    public class Event<TListener> : MemoryTrackingObject, IEvent<TListener>
    {
        /// <summary>
        /// Fixed at construction; every public method asserts against it.
        /// </summary>
        private readonly ThreadKind _threadKind;

        /// <summary>
        /// Uses the enum's zero value as the thread kind.
        /// </summary>
        public Event() : this(default(ThreadKind))
        {
        }

        public Event(ThreadKind threadKind)
        {
            _threadKind = threadKind;
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void AssertThreadIsImportantInDebug()
        {
            if (_threadKind == ThreadKind.NotImportant)
            {
                throw new InvalidOperationException("Could not create event with ThreadKind.NotImportant");
            }
        }

        
        /// <summary>
        /// Null until the first AddListener and set back to null by RemoveListener once it empties,
        /// so callers must handle the null case.
        /// </summary>
        private EventListenersCollection<TListener> _listenersCollection;

        /// <summary>
        /// With verifyListenerIsUnique set, adding an already present listener throws. Otherwise
        /// the duplicate is ignored, because the collection is a set.
        /// </summary>
        public void AddListener(TListener listener, bool verifyListenerIsUnique = true)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            if (_listenersCollection == null)
            {
                _listenersCollection = new EventListenersCollection<TListener>();
            }
            _listenersCollection.Add(listener, verifyListenerIsUnique);
        }
        

        public void RemoveListener(TListener listener)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            if (_listenersCollection == null)
            {
                return;
            }
            _listenersCollection.Remove(listener);
            // Inside ForEachListener the removal is only queued, so HasItems stays true and the
            // collection is kept until the loop ends.
            if (!_listenersCollection.HasItems)
            {
                _listenersCollection = null;
            }
        }

        public void ClearListeners()
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            // Clearing keeps the now-empty collection instance; only RemoveListener releases it.
            _listenersCollection?.Clear();
        }
        

        public void ForEachListener(Action<TListener> action)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            // Returns early when there is no collection or it is empty, so the action is never
            // invoked.
            if (_listenersCollection?.HasItems != true)
            {
                return;	
            }
            try
            {
                // Postponing prevents the HashSet from being modified while it is enumerated,
                // which would throw. Nested raises from inside a listener increment the counter
                // again.
                _listenersCollection.PostponeModifications();
                foreach (var listener in _listenersCollection)
                {
                    action(listener);
                }
            }
            finally
            {
                // Runs in finally so that an exception thrown by a listener still applies the
                // queued changes and restores normal modification.
                _listenersCollection.ResumeModifications();	
            }
        }
    }
}
