/*
 * Routes chart messages to subscribers on a chosen thread. Subscribe appends callbacks to a
 * per-type list under a lock. Publish picks the UI or main dispatcher from the message's
 * interface, copies the matching list under the same lock, and queues one high-priority job that
 * invokes the copied callbacks in subscription order.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.ChartDispatcher
{
    [Export(InstanceKind.Single, "Chart", typeof(IChartMessageDispatcher))]
    public class ChartMessageDispatcher : IChartMessageDispatcher
    {
        private readonly Dictionary<Type, List<ICallbackWrapper>> _callbacks =
            new Dictionary<Type, List<ICallbackWrapper>>();

        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        private readonly object _syncObject = new object();

        public ChartMessageDispatcher(IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public void Subscribe<TMessage>(Action<TMessage> callback)
        {
            lock (_syncObject)
            {
                var messageType = typeof(TMessage);

                if (!_callbacks.TryGetValue(messageType, out var callbacks))
                {
                    callbacks = new List<ICallbackWrapper>();
                    _callbacks.Add(messageType, callbacks);
                }

                // Duplicates are not merged: a callback added twice runs twice per message.
                callbacks.Add(new CallbackWrapper<TMessage>(callback));
            }
        }

        private void Publish<TMessage>(TMessage message, IThreadDispatcher publishDispatcher)
        {
            ICallbackWrapper[] subscribersCopy;
            lock (_syncObject)
            {
                // Lookup uses the runtime type, not TMessage, so subscribers must register for the
                // concrete message class; registering for IToUIThreadMessage never matches.
                var messageType = message.GetType();
                if (!_callbacks.TryGetValue(messageType, out var callbacks))
                {
                    return;
                }

                // Copying inside the lock lets callbacks run outside it, so a Subscribe during
                // delivery neither blocks nor alters this delivery.
                subscribersCopy = callbacks.ToArray();
            }

            // Delivery is queued, so Publish returns before any callback runs; a type with no
            // subscribers queues nothing.
            publishDispatcher.ExecuteAsync(
                () =>
                {
                    foreach (var callback in subscribersCopy)
                    {
                        callback.Invoke(message);
                    }
                }, DispatcherPriority.High, PublicCancellationToken.None);
        }

        /// <summary>
        /// The overload is chosen at compile time from the message's interface.
        /// </summary>
        public void Publish(IToUIThreadMessage message)
        {
            Publish(message, _uiThreadDispatcher);
        }

        public void Publish(IToMainThreadMessage message)
        {
            Publish(message, _mainThreadDispatcher);
        }
    }
}
