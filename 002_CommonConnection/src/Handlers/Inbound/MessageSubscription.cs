using System;
using Common.Connection.Connection.Channel;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// The subscription of a final handler to one message type.
    /// </summary>
    internal sealed class MessageSubscription<TMessage> : IMessageSubscription<TMessage>, IMessageSubscriptionRaiser
    {
        public event Action<TMessage> Received;

        public void RaiseIfMatches(IInboundPipelineMessage message)
        {
            if (message is TMessage typedMessage)
            {
                Received?.Invoke(typedMessage);
            }
        }
    }
}
