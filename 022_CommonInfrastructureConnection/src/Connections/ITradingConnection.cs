/*
 * One connection to a trading endpoint. Callers authenticate with credentials and a product id,
 * then send requests either tracked through an IServerRequest or without a subscription, and
 * register typed response callbacks that receive the response and a string. Outcomes arrive
 * through the Authenticated, AuthenticateFailed and Disconnected events.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Connection;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Connection.Connections
{
    public interface ITradingConnection
    {
        ConnectionEndPoint EndPoint { get; }
        event Action Authenticated;
        event Action<DisconnectReason> Disconnected;
        event Action<AuthenticationError> AuthenticateFailed;
        void Authenticate(ITraderCredentials userCredentials, string productId, IPublicCancellationToken cancellationToken);
        void Disconnect(DisconnectReason disconnectReason);
        IServerRequest SendRequest(object request);
        void SendRequestWithoutSubscription(object request);
        IDisposable RegisterCallback<TResponse>(Action<TResponse, string> handler);
        void UnregisterCallback<TResponse>(Action<TResponse, string> callback);
    }
}
