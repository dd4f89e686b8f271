/*
 * The observable side of a PrivateCancellationToken. IsCanceled and Register read the shared
 * system token, while the Canceled event keeps its own set of subscribers that only the owner
 * thread may change or fire. The private token calls Cancel after canceling the system source, so
 * Register callbacks run before Canceled subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Core.Framework.Extension.Cancellation
{
    internal class PublicCancellationTokenImplementation : IPublicCancellationToken
    {
        private readonly int _ownerThreadId;
        /// <summary>
        /// Being a set, it keeps one subscription when the same delegate is added twice, so that
        /// delegate runs once; the order of invocation is not defined.
        /// </summary>
        private readonly HashSet<Action> _subscriptions = new HashSet<Action>();

        public PublicCancellationTokenImplementation(int ownerThreadId, CancellationToken systemThreadingToken)
        {
            _ownerThreadId = ownerThreadId;
            SystemThreadingToken = systemThreadingToken;
        }

        public bool IsCanceled => SystemThreadingToken.IsCancellationRequested;
        public CancellationToken SystemThreadingToken { get; }

        public event Action Canceled
        {
            add
            {
                AssertThread();
                _subscriptions.Add(value);
            }
            remove
            {
                AssertThread();
                _subscriptions.Remove(value);
            }
        }

        public CancellationTokenRegistration Register(Action callback)
        {
            return SystemThreadingToken.Register(callback);
        }

        private void AssertThread()
        {
            ThreadAssert.AlwaysThreadIs(_ownerThreadId);
        }

        public void Cancel()
        {
            AssertThread();
            
            // Iterating a copy lets a subscriber unsubscribe itself or others during the loop
            // without breaking the enumeration.
            foreach (Action subscription in _subscriptions.ToArray())
            {
                subscription();
            }
        }
    }
}
