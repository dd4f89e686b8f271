/*
 * Coordinates two connections, the trading server and CId, exposing each one's status provider.
 * CanLoginToServer checks a server login before LoginToServer does it, and CanLoginToServerChanged
 * tells callers to check again. CId is reached by token, external token, credentials or sign-up,
 * each returning its own result promise. LogOutFromCId returns a PromiseResult promise, while both
 * disconnect calls return nothing.
 */
using Common.Domain.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Providers;
using Common.Domain.Promises;
using System;

namespace Common.Domain.Connection
{
    public interface IConnectionManager
    {
        IServerConnectionStatusProvider Server { get; }
        ICIdMainConnectionStatusProvider CId { get; }

        bool CanLoginToServer(ITraderCredentials credentials, AuthenticationMethod method);
        IPromise<AuthenticationActionResult> LoginToServer(ITraderCredentials credentials, AuthenticationMethod method);

        event Action CanLoginToServerChanged;
        
        void DisconnectFromServer(DisconnectReason reason);
        /// <summary>
        /// Takes an auth token and a reconnect token; the external token and credentials variants
        /// instead take keepLoggedIn.
        /// </summary>
        IPromise<CIdTokenAuthenticationResult> LoginToCId(string authToken, string reconnectToken);
        IPromise<CIdExternalTokenAuthenticationResult> LoginToCIdWithExternalToken(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn);
        IPromise<CIdCredentialsAuthenticationResult> LoginToCIdWithCredentials(string login, string password, bool keepLoggedIn);
        IPromise<CIdSignUpResult> SignUpToCId(string email, string password, bool reconnectAutomatically);
        IPromise<PromiseResult> LogOutFromCId(DisconnectReason reason);
        void DisconnectFromCId(DisconnectReason disconnectReason);
    }
}
