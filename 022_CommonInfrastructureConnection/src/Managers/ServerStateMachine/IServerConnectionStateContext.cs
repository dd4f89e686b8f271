/*
 * Shared data for the server connection states: the trading connection, a main-thread timeout
 * timer and a nullable current user, with CurrentUserChanged reporting user changes. States call
 * Disconnect, RaiseConnectFailed and RaiseAuthenticationTimeoutNeedReconnection, and the context
 * surfaces the outcomes through its events, with AnyConnectionDisconnected carrying the reason.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Connections;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Connection.Managers.ServerStateMachine
{
    public interface IServerConnectionStateContext
    {
        ITradingConnection TradingConnection { get; }
        IPowerConsumingMainThreadTimer TimeoutTimer { get; }
        ITraderCredentials? CurrentUser { get; set; }
        event Action<DisconnectReason> AnyConnectionDisconnected;
        event Action<AuthenticationError> ConnectFailed;
        event Action CurrentUserChanged;
        void Disconnect(DisconnectReason disconnectReason);
        void RaiseConnectFailed(AuthenticationError authenticationError);
        event Action? AuthenticationTimeoutNeedReconnection;
        void RaiseAuthenticationTimeoutNeedReconnection();
    }
}
