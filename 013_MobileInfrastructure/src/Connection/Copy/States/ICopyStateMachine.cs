/*
 * Front of the copy connection state machine. It starts a token login with the required auth and
 * reconnect tokens and receives disconnection reasons. It also exposes the current connection
 * state and raises StateChanged.
 */
using System;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface ICopyStateMachine
    {
        [NotNull]
        IPromise<CIdTokenAuthenticationResult> LoginWithToken([NotNull]string authToken, [NotNull] string reconnectToken);

        void OnDisconnected(DisconnectReason disconnectReason);

        event Action StateChanged;
        
        CIdMainConnectionState ConnectionState { get; }
    }
}
