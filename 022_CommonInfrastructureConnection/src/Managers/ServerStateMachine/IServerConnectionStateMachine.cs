/*
 * Outward face of the server connection state machine: it exposes the current ConnectionState and
 * the nullable current user, accepts Authenticate and Disconnect requests, and raises events for
 * authentication, failure, disconnect, user change and a timeout that needs reconnection.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Managers.ServerStateMachine
{
    public interface IServerConnectionStateMachine : IDisposable
    {
        ConnectionState ConnectionState { get; }
        event Action<DisconnectReason> Disconnected;
        event Action Authenticated;
        event Action<AuthenticationError> ConnectFailed;
        event Action? AuthenticationTimeoutNeedReconnection;
        void Disconnect(DisconnectReason reason);
        void Authenticate(ITraderCredentials user);
        ITraderCredentials? CurrentUser { get; }
        event Action CurrentUserChanged;
    }
}
