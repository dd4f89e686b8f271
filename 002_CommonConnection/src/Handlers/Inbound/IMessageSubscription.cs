using System;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Fires when a message is received on the handler it came from
    /// </summary>
    public interface IMessageSubscription<out TResponse>
    {
        /// <summary>
        /// Raised with each response of this type from the originating handler.
        /// </summary>
        event Action<TResponse> Received;
    }
}
