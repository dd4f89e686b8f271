using System;
using Common.Domain.Application.Ready;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Core.Framework.Extension.Application.Instrumentation.Log;


namespace Common.Domain.Async
{
    /// <summary>
    /// Sets IsReady according to INotifyUpdatedEvent status
    /// </summary>
    public class ReadyStatusProviderFromUpdatedEventSubscription<T> : ReadyStatusProviderBase, IUpdatedEventListener, IDisposableReadyStatusProviderExtended where T : INotifyUpdatedEvent
    {
        /// <summary>
        /// Keeps IsReady equal to the predicate's result for the source, recomputed on every
        /// update.
        /// </summary>
        private readonly Func<T, bool> _isReadyFunc;
        private readonly T _updatedEventSource;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="updatedEventSource">subscribe to updated events from this source.</param>
        /// <param name="isReadyFunc">function for determining whether this source is ready according to <param name="updatedEventSource"></param></param>
        public ReadyStatusProviderFromUpdatedEventSubscription(T updatedEventSource, Func<T, bool> isReadyFunc)
        {
            _updatedEventSource = updatedEventSource;
            _isReadyFunc = isReadyFunc;
            _updatedEventSource.UpdatedEvent.AddListener(this, true);

            // IsReady is set at once so it reflects the source's current state before any update
            // event arrives.
            UpdateIsReady();
        }
        
        /// <summary>
        /// Invokes when updated
        /// </summary>
        public void OnUpdated()
        {
            UpdateIsReady();
        }
        
        private void UpdateIsReady()
        {
            IsReady = _isReadyFunc.Invoke(_updatedEventSource);
        }

        /// <summary>
        /// <see cref="IDisposable"/>
        /// </summary>
        public void Dispose()
        {
            // Dispose must be called to stop updates; otherwise the source keeps this listener.
            _updatedEventSource.UpdatedEvent.RemoveListener(this);
        }
    }
}
