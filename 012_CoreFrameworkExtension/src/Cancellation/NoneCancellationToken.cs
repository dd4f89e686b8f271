/*
 * A token that is never canceled: IsCanceled stays false, Canceled subscriptions are discarded,
 * and Register returns an empty registration whose disposal does nothing.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
    internal class NoneCancellationToken : IPublicCancellationToken
    {
        public CancellationToken SystemThreadingToken { get; } = CancellationToken.None;
        public bool IsCanceled { get; }
        public event Action Canceled
        {
            add { }
            remove { }
        }
        public CancellationTokenRegistration Register(Action callback)
        {
            return new CancellationTokenRegistration();
        }
    }
}
