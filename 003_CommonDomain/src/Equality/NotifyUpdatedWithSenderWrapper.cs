/*
 * Adapts an INotifyUpdated source so that each Updated it raises is re-raised both as a plain
 * Updated and as UpdatedWithSender carrying the source. It subscribes on construction and
 * unsubscribes in Dispose.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Equality
{
    public class NotifyUpdatedWithSenderWrapper<T> : INotifyUpdated, IDisposable
        where T : INotifyUpdated
    {
        public event Action Updated;
        public event Action<T> UpdatedWithSender;

        private readonly T _notifyUpdatedImplementor;

        public NotifyUpdatedWithSenderWrapper(T notifyUpdatedImplementor)
        {
            _notifyUpdatedImplementor = notifyUpdatedImplementor;
            _notifyUpdatedImplementor.Updated += OnUpdated;
        }

        private void OnUpdated()
        {
            // Raises the plain event first, then the sender-carrying one, passing the wrapped
            // object rather than this wrapper.
            Updated.Raise();
            UpdatedWithSender.Raise(_notifyUpdatedImplementor);
        }

        public void Dispose()
        {
            // Without this, the source keeps a reference to the wrapper and keeps forwarding
            // events.
            _notifyUpdatedImplementor.Updated -= OnUpdated;
        }
    }
}
