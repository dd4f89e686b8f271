/*
 * The main connection facade, combining communication, request sending, ready status, connection
 * status and logged-in user interfaces. It offers token login, sign-in with credentials or an
 * external token, sign-up, logout and disconnect. Each of these returns a promise except
 * Disconnect, which returns nothing, so callers learn that a disconnect happened only through the
 * Disconnected event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Authentication
{
    public interface ICIdMainConnectionManager : ICommunicator, IRequestSender, IReadyStatusProviderExtended, ICIdMainConnectionStatusProvider, ICIdLoggedInUserService
    {
        /// <summary>
        /// Takes an auth token and a reconnect token, the same two kinds that
        /// ICIdLoginPersistenceService.TryGetAuthTokens outputs.
        /// </summary>
        IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken);
        IPromise<PromiseResult> LogOut();

        void Disconnect(DisconnectReason disconnectReason);
        /// <summary>
        /// The reconnectAutomatically and keepLoggedIn flags are passed with each call and are not
        /// stored on this interface.
        /// </summary>
        IPromise<CIdSignUpResult> SignUp(string email, string password, bool reconnectAutomatically);
        IPromise<CIdCredentialsAuthenticationResult> SignInWithCredentials(string login, string password, bool keepLoggedIn);
        IPromise<CIdExternalTokenAuthenticationResult> SignInWithExternalToken(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn);

        /// <summary>
        /// Three ways to send a request: a promise with an optional standard token that defaults to
        /// null, a promise with a public token, or a Task typed by TResponse, which must be a
        /// class.
        /// </summary>
        IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = default(CancellationToken?));
        IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, IPublicCancellationToken cancellationToken);
        Task<Common.Domain.Connection.Tasks.RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken) where TResponse : class;
        event Action Connected;
        event Action<DisconnectReason> Disconnected;
        IPromise<CIdSessionIdResult> GetSessionIdAsync();
    }
}
