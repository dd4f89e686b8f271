/*
 * Requests reconnection or a conditional disconnect for a given reason, and raises Reconnected.
 */
using System;
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Reconnect
{
    public interface IReconnectionService
    {
        void Reconnect(DisconnectReason disconnectReason);
        void DisconnectIfNeeded(DisconnectReason disconnectReason);
        event Action Reconnected;
    }
}
