/*
 * Runs the second login step once the connection is open. Enter sends the authenticate-with-token
 * request built from the context's tokens, and the reply picks the next state. Success stores the
 * server's profile on the shared login context and moves to Authenticated. A refusal moves to
 * ConnectFailed with the translated error, and a disconnect moves there with a hub connection
 * error. Exit cancels the token that was handed to the request.
 */
using Common.Connection;
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// Sends the token authentication request over the open connection. On success the profile
    /// the server returned is kept on the login context.
    /// </summary>
    public class AuthenticatingState : CopyConnectionStateBase
    {
        private readonly ICIdProtoAuthRequestsFactory _authRequestsFactory;
        private readonly ICIdAuthenticationErrorTranslator _errorTranslator;
        private readonly ICIdTokenAuthenticationResultFactory _resultFactory;
        private readonly IPrivateCancellationToken _cancellationToken;

        public AuthenticatingState(ILoginWithTokenContext loginContext, ICIdProtoAuthRequestsFactory authRequestsFactory,
                                   ICIdAuthenticationErrorTranslator errorTranslator, ICIdTokenAuthenticationResultFactory resultFactory,
                                   IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(loginContext)
        {
            _authRequestsFactory = authRequestsFactory;
            _errorTranslator = errorTranslator;
            _resultFactory = resultFactory;
            // Each state instance gets its own token, so cancelling it on Exit affects only this
            // visit's request.
            _cancellationToken = privateCancellationTokenFactory.Create();
        }

        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Authenticating;

        public override void Enter()
        {
            var request = _authRequestsFactory.CreateAuthenticateWithTokenRequest(LoginContext.AuthToken, LoginContext.ReconnectToken);
            Connection.SendRequestAsPromise(request, _cancellationToken.SystemThreadingToken)
                .OnSuccess(OnAuthenticated)
                .OnFailure(result => Transition.MoveToConnectFailedState(LoginContext, _errorTranslator.Translate(result)));
        }

        private void OnAuthenticated(PromiseResultWithResponse result)
        {
            // The cast expects the success reply to be that response type; any other type throws
            // InvalidCastException. The profile is set before the move, so the Authenticated state
            // already finds it on the context.
            LoginContext.Profile = _resultFactory.Create(LoginContext.AuthToken, (IProtoCHAuthPellaroRes)result.Response).Profile;
            Transition.MoveToAuthenticatedState(LoginContext);
        }

        public override void OnDisconnected(DisconnectReason disconnectReason)
        {
            // Any reason, even a manual one, ends the attempt as a connection error rather than an
            // authentication error.
            Transition.MoveToConnectFailedState(LoginContext, new HubConnectionError());
        }

        public override void Exit()
        {
            _cancellationToken.TryCancel();
        }
    }
}
