/*
 * Mirrors a value source that lives on the main thread into a copy readable from any thread, and
 * delivers change notifications on the UI thread. The constructor only queues work on the
 * main-thread dispatcher: both the subscription to the source's Invalidated event and the first
 * read happen there. Until that queued action runs, Value holds default(T). Each refresh stores
 * the copy under a lock and queues RaiseInvalidated on the UI dispatcher. That call fires the
 * Invalidated action first and then every InvalidatedEvent listener.
 */
using System;
using Core.Framework.Extension.Threading;
using Common.Domain.Application.Events;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public class UIThreadValueSource<T> : IUIThreadValueSource<T>
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly Event<IInvalidatedEventListener> _invalidatedEvent = new Event<IInvalidatedEventListener>(ThreadKind.UI);
        private readonly IValueSource<T> _mainThreadValueSource;
        /// <summary>
        /// Guards _value, which main-thread work writes and any thread may read through Value.
        /// </summary>
        private readonly object _syncObject = new object();
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private T _value;

        public UIThreadValueSource(IValueSource<T> mainThreadValueSource, IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainThreadValueSource = mainThreadValueSource;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;

            ScheduleToMainThread(() =>
                                 {
                                     _mainThreadValueSource.Invalidated += OnOriginalValueChanged;
                                     RefreshValue();
                                 });
        }

        public T Value
        {
            get
            {
                lock (_syncObject)
                {
                    return _value;
                }
            }
            private set
            {
                lock (_syncObject)
                {
                    _value = value;
                    // Only the scheduling happens inside the lock; the raise runs later on the UI
                    // thread. Handlers therefore read whatever Value holds at that moment, which
                    // may already be a newer copy.
                    ScheduleToUIThread(RaiseInvalidated);
                }
            }
        }

        public IEvent<IInvalidatedEventListener> InvalidatedEvent
        {
            get { return _invalidatedEvent; }
        }

        public event Action Invalidated;

        private void OnOriginalValueChanged()
        {
            RefreshValue();
        }

        private void RefreshValue()
        {
            Value = _mainThreadValueSource.Value;
        }

        private void RaiseInvalidated()
        {
            Invalidated.Raise();
            _invalidatedEvent.ForEachListener(l => l.OnInvalidated());
        }

        private void ScheduleToMainThread(Action action)
        {
            _mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Middle, PublicCancellationToken.None);
        }

        private void ScheduleToUIThread(Action action)
        {
            _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Middle, PublicCancellationToken.None);
        }
    }
}
