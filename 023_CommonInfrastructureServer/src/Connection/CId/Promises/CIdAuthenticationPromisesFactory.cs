/*
 * Builds the promises that drive each CId authentication flow over a connection. Each public
 * method pairs a strategy, which turns the server's answer into its own result type, with a
 * request message from the request factory. All of them go through one private helper that builds
 * a CIdAuthenticationPromise with the shared state machine factory. The token, external-token,
 * credentials and sign-up flows send a request and start as not yet authenticated. The auth-event
 * flow sends nothing and starts as already authenticated. The factory holds only its injected
 * collaborators, so calls share no state.
 */
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Promises
{
    /// <summary>
    /// Exported as the ICIdAuthenticationPromisesFactory contract with InstanceKind.Single, so one
    /// instance serves every caller.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICIdAuthenticationPromisesFactory))]
    public class CIdAuthenticationPromisesFactory : ICIdAuthenticationPromisesFactory
    {
        private readonly ICIdProtoAuthRequestsFactory _icIdProtoAuthRequestsFactory;
        /// <summary>
        /// Only the plain token flow uses this; the other strategies that need a collaborator take
        /// the profile translator instead.
        /// </summary>
        private readonly ICIdTokenAuthenticationResultFactory _resultFactory;
        private readonly ICIdAuthenticationStateMachineFactory _stateMachineFactory;
        /// <summary>
        /// Passed to the external-token, credentials and sign-up strategies so they can build a
        /// user profile from the response.
        /// </summary>
        private readonly ICIdProfileTranslator _userProfileTranslator;

        public CIdAuthenticationPromisesFactory(ICIdProfileTranslator userProfileTranslator,
                                                ICIdProtoAuthRequestsFactory icIdProtoAuthRequestsFactory,
                                                ICIdTokenAuthenticationResultFactory resultFactory,
                                                ICIdAuthenticationStateMachineFactory stateMachineFactory)
        {
            _userProfileTranslator = userProfileTranslator;
            _icIdProtoAuthRequestsFactory = icIdProtoAuthRequestsFactory;
            _resultFactory = resultFactory;
            _stateMachineFactory = stateMachineFactory;
        }

        /// <summary>
        /// The reconnect token goes only into the request. The strategy keeps just the auth token,
        /// together with the result factory it builds CIdTokenAuthenticationResult from.
        /// </summary>
        public IPromise<CIdTokenAuthenticationResult> CreateAuthenticateWithTokenPromise(ICIdConnection connection, string authToken, string reconnectToken, IPublicCancellationToken cancellationToken)
        {
            var strategy = new CIdAuthenticationWithTokenPromiseStrategy(_resultFactory, authToken);
            var request = _icIdProtoAuthRequestsFactory.CreateAuthenticateWithTokenRequest(authToken, reconnectToken);

            return CreatePromise(isAlreadyAuthenticated: false, connection: connection, cancellationToken: cancellationToken, request: request, strategy: strategy);
        }

        /// <summary>
        /// The external token type and the keepLoggedIn flag are only encoded into the request; the
        /// strategy needs nothing but the profile translator.
        /// </summary>
        public IPromise<CIdExternalTokenAuthenticationResult> CreateAuthenticateWithExternalTokenPromise(ICIdConnection connection, string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn, IPublicCancellationToken cancellationToken)
        {
            var strategy = new CIdAuthenticationWithExternalTokenPromiseStrategy(_userProfileTranslator);
            var request = _icIdProtoAuthRequestsFactory.CreateAuthenticateWithExternalTokenRequest(externalToken, externalTokenType, keepLoggedIn);

            return CreatePromise(isAlreadyAuthenticated: false, connection: connection, cancellationToken: cancellationToken, request: request, strategy: strategy);
        }

        /// <summary>
        /// Login and password go only into the request message; the strategy never sees them.
        /// </summary>
        public IPromise<CIdCredentialsAuthenticationResult> CreateAuthenticateWithCredentialsPromise(ICIdConnection connection, string login, string password, bool keepLoggedIn, IPublicCancellationToken cancellationToken)
        {
            var strategy = new CIdAuthenticationWithCredentialsPromiseStrategy(_userProfileTranslator);
            var request = _icIdProtoAuthRequestsFactory.CreateAuthenticateWithCredentialsRequest(login, password, keepLoggedIn);

            return CreatePromise(isAlreadyAuthenticated: false, connection: connection, cancellationToken: cancellationToken, request: request, strategy: strategy);
        }

        /// <summary>
        /// Unlike the credentials flow, sign-up takes no keepLoggedIn flag, so the request is built
        /// from the email and password alone.
        /// </summary>
        public IPromise<CIdSignUpResult> CreateSignUpPromise(ICIdConnection connection, string email, string password, IPublicCancellationToken cancellationToken)
        {
            var strategy = new CIdSignUpPromiseStrategy(_userProfileTranslator);
            var request = _icIdProtoAuthRequestsFactory.CreateSignUpRequest(email, password);
            return CreatePromise(isAlreadyAuthenticated: false, connection: connection, cancellationToken: cancellationToken, request: request, strategy: strategy);
        }

        /// <summary>
        /// Used when the server has already pushed an auth event, so there is nothing to ask for
        /// and the strategy needs no collaborators.
        /// </summary>
        public IPromise<CIdAuthenticationResult> CreateAuthenticateByAuthEventPromise(ICIdConnection connection, IPublicCancellationToken cancellationToken)
        {
            var strategy = new CIdAuthenticationByAuthEventPromiseStrategy();
            // The request is null and isAlreadyAuthenticated is true. The promise must therefore
            // work without sending anything, unlike the four request-based flows.
            return CreatePromise(isAlreadyAuthenticated: true, connection: connection, cancellationToken: cancellationToken, request: null, strategy: strategy);
        }

        /// <summary>
        /// The request is typed as object so one helper serves every flow; the TResult constraint
        /// ties the strategy's result to CIdAuthenticationResult.
        /// </summary>
        private CIdAuthenticationPromise<TResult> CreatePromise<TResult>(bool isAlreadyAuthenticated, ICIdConnection connection, IPublicCancellationToken cancellationToken, object request, ICIdAuthenticationPromiseStrategy<TResult> strategy) 
            where TResult : CIdAuthenticationResult
        {
            // Each call creates a new promise, and every promise gets the same state machine
            // factory.
            return new CIdAuthenticationPromise<TResult>(isAlreadyAuthenticated, request, connection, strategy, cancellationToken, _stateMachineFactory);
        }
    }
}
