/*
 * Creates authentication promises for a connection, one for each way of signing in. These are a
 * stored auth token with a reconnect token, an external token of a given type, login and password,
 * sign-up by email and password, and authentication driven by an auth event. Each takes a public
 * cancellation token and resolves with its own result type. Only the external-token and credential
 * variants take keepLoggedIn.
 */
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Promises;

public interface ICIdAuthenticationPromisesFactory
{
    IPromise<CIdTokenAuthenticationResult> CreateAuthenticateWithTokenPromise(
        ICIdConnection connection,
        string authToken,
        string reconnectToken,
        IPublicCancellationToken cancellationToken);

    IPromise<CIdExternalTokenAuthenticationResult> CreateAuthenticateWithExternalTokenPromise(
        ICIdConnection connection,
        string externalToken,
        ExternalTokenType externalTokenType,
        bool keepLoggedIn,
        IPublicCancellationToken cancellationToken);

    public IPromise<CIdCredentialsAuthenticationResult> CreateAuthenticateWithCredentialsPromise(
        ICIdConnection connection,
        string login,
        string password,
        bool keepLoggedIn,
        IPublicCancellationToken cancellationToken);

    IPromise<CIdSignUpResult> CreateSignUpPromise(ICIdConnection connection, string email, string password, IPublicCancellationToken cancellationToken);
    IPromise<CIdAuthenticationResult> CreateAuthenticateByAuthEventPromise(ICIdConnection connection, IPublicCancellationToken cancellationToken);
}
