using System;
using System.Collections.Generic;
using System.Linq;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Pipelines;
using Core.Container.Attributes;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// The end of an inbound chain: every message raises MessageReceived, then the subscriptions
    /// whose type the message is, in the order they were first asked for. Messages stop here.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IFinalInboundHandler))]
    public class FinalInboundHandler : IFinalInboundHandler, INotifyMessageReceived
    {
        private readonly object _syncObject = new object();
        private readonly Dictionary<Type, IMessageSubscriptionRaiser> _subscriptions = new Dictionary<Type, IMessageSubscriptionRaiser>();
        private IMessageSubscriptionRaiser[] _raisers = Array.Empty<IMessageSubscriptionRaiser>();

        public event Action<IInboundPipelineMessage> MessageReceived;

        /// <summary>
        /// The same subscription comes back for the same type, so an unsubscribe finds its handler.
        /// </summary>
        public IMessageSubscription<T> On<T>()
        {
            lock (_syncObject)
            {
                if (!_subscriptions.TryGetValue(typeof(T), out var subscription))
                {
                    subscription = new MessageSubscription<T>();
                    _subscriptions.Add(typeof(T), subscription);
                    _raisers = _raisers.Concat(new[] { subscription }).ToArray();
                }
                return (IMessageSubscription<T>)subscription;
            }
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            MessageReceived?.Invoke(message);
            IMessageSubscriptionRaiser[] raisers;
            lock (_syncObject)
            {
                raisers = _raisers;
            }
            foreach (var raiser in raisers)
            {
                raiser.RaiseIfMatches(message);
            }
        }
    }
}
