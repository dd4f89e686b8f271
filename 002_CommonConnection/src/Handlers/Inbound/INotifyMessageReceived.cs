using System;
using Common.Connection.Connection.Channel;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Notifies when any message is received - regardless of whether anyone subscribed to it
    /// </summary>
    public interface INotifyMessageReceived
    {
        /// <summary>
        /// Raised for every inbound message, subscribed or not.
        /// </summary>
        event Action<IInboundPipelineMessage> MessageReceived;
    }
}
