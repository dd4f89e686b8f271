using System;
using System.Linq;
using Common.Domain.Dispatchers;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Threading;

namespace Mobile.CrossDomain.Dispatchers
{
    /// <summary>
    /// One end of a joined pair. Sent messages reach the addressee's HandleMessage through the
    /// sending strategy; handled messages reach this end's subscribers through the handling
    /// strategy, or through the waiting strategy while a reply is awaited.
    /// </summary>
    public class MessageDispatcher : IMessageDispatcher
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MessageDispatcher));

        private readonly IInvokingStrategy _sendingStrategy;
        private readonly IInvokingStrategy _handlingStrategy;
        private readonly IWaitingStrategy _waitingStrategy;
        private readonly ISubscriptionManager _subscriptionManager;
        private IMessageDispatcher _addressee;
        private bool _isStopRequested;
        private bool _isDisposed;

        public MessageDispatcher(IInvokingStrategy sendingStrategy, IInvokingStrategy handlingStrategy,
            IWaitingStrategy waitingStrategy, ISubscriptionManager subscriptionManager)
        {
            _sendingStrategy = sendingStrategy;
            _handlingStrategy = handlingStrategy;
            _waitingStrategy = waitingStrategy;
            _subscriptionManager = subscriptionManager;

            _sendingStrategy.Init(DeliverToAddressee);
            _handlingStrategy.Init(Dispatch);
            _waitingStrategy.Init(Dispatch);

            _sendingStrategy.ExecutionError += OnExecutionError;
            _handlingStrategy.ExecutionError += OnExecutionError;
            _waitingStrategy.ExecutionError += OnExecutionError;
        }

        public event Action<Message> MessageHandled;

        public event Action StopRequested;

        public bool IsForceStopped { get; private set; }

        public void SetAddressee(IMessageDispatcher messageDispatcher)
        {
            _addressee = messageDispatcher;
        }

        /// <summary>
        /// Pairs both ends, so each one's messages reach the other.
        /// </summary>
        public void Join(IMessageDispatcher addressee)
        {
            SetAddressee(addressee);
            addressee.SetAddressee(this);
        }

        public void Subscribe<T>(Action<T> handler) where T : Message
        {
            _subscriptionManager.AddCallback(typeof(T), new CallbackWrapper<T>(handler));
        }

        /// <summary>
        /// Removes the handler subscribed for the same T; the wrappers compare by delegate.
        /// </summary>
        public void Unsubscribe<T>(Action<T> handler) where T : Message
        {
            _subscriptionManager.RemoveCallback(typeof(T), new CallbackWrapper<T>(handler));
        }

        /// <summary>
        /// Dropped after a force stop or disposal.
        /// </summary>
        public void SendMessage(Message message)
        {
            if (IsForceStopped || _isDisposed)
            {
                return;
            }

            _sendingStrategy.Invoke(message);
        }

        /// <summary>
        /// Blocks until a reply of TResponseMessage that passes the predicate (any, when it is null)
        /// has been handled. Only messages processable in data mode are handled during the wait; the
        /// others are handled after it, in the order they came.
        /// </summary>
        public void SendMessageWithResponse<TRequestMessage, TResponseMessage>(TRequestMessage requestMessage,
            Func<TResponseMessage, bool> predicate = null)
            where TRequestMessage : Message where TResponseMessage : Message
        {
            _waitingStrategy.BeginWait(predicate ?? (response => true));
            SendMessage(requestMessage);
            _waitingStrategy.EndWait();

            foreach (var message in _waitingStrategy.DequeueAll().ToArray())
            {
                _handlingStrategy.Invoke(message);
            }
        }

        /// <summary>
        /// Called by the addressee's sending strategy with a message for this end.
        /// </summary>
        public void HandleMessage(Message message)
        {
            if (IsForceStopped || _isDisposed)
            {
                return;
            }

            if (_waitingStrategy.IsWaiting)
            {
                _waitingStrategy.Invoke(message);
                return;
            }

            _handlingStrategy.Invoke(message);
        }

        /// <summary>
        /// Handles the queued data messages at once on the calling thread, for code that keeps the
        /// handling strategy busy; the other queued messages go back to it in their order.
        /// </summary>
        public void RefreshData()
        {
            foreach (var message in _handlingStrategy.DequeueAll().ToArray())
            {
                if (!message.IsProcessableInDataMode())
                {
                    _handlingStrategy.Invoke(message);
                    continue;
                }

                try
                {
                    Dispatch(message);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Cannot handle " + message + " on refresh");
                }
            }
        }

        /// <summary>
        /// Raises StopRequested on both ends, once each.
        /// </summary>
        public void BeginStop()
        {
            if (_isStopRequested)
            {
                return;
            }

            _isStopRequested = true;
            StopRequested.Raise();
            _addressee?.BeginStop();
        }

        /// <summary>
        /// Nothing is sent or handled afterwards, and a wait for a reply ends.
        /// </summary>
        public void ForceStop()
        {
            IsForceStopped = true;
            _sendingStrategy.ForceStop();
            _handlingStrategy.ForceStop();
            _waitingStrategy.ForceStop();
        }

        private void DeliverToAddressee(Message message)
        {
            var addressee = _addressee;
            if (addressee == null)
            {
                throw new InvalidOperationException($"{message} was sent before the dispatcher was joined.");
            }

            addressee.HandleMessage(message);
        }

        /// <summary>
        /// Subscribers are found by the message's own type, so a subscription to a base type gets
        /// nothing.
        /// </summary>
        private void Dispatch(Message message)
        {
            if (IsForceStopped)
            {
                return;
            }

            foreach (var callback in _subscriptionManager.GetCallbacks(message.GetType()))
            {
                callback.Invoke(message);
            }

            MessageHandled.Raise(message);
        }

        private void OnExecutionError(object sender, ExceptionEventArgs e)
        {
            _logger.Error(e.Exception, "Message handling failed in " + sender.GetType().Name);
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;

            _sendingStrategy.ExecutionError -= OnExecutionError;
            _handlingStrategy.ExecutionError -= OnExecutionError;
            _waitingStrategy.ExecutionError -= OnExecutionError;

            _sendingStrategy.Dispose();
            _handlingStrategy.Dispose();
            _waitingStrategy.Dispose();
            _subscriptionManager.Dispose();
            _addressee = null;
        }
    }
}
