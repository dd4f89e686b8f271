/*
 * Builds the copy login states and passes each one, fully constructed, to the move action, which
 * is the transition's only link to the state machine. The states call back into the transition to
 * move on. The chain runs Connecting, Authenticating, Authenticated, with ConnectFailed reachable
 * from the first two. The same login context object travels through every step of that chain.
 */
using System;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Connections.CId;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// Creates the next state and hands it to the state machine through the move action. It holds
    /// no current state of its own.
    /// </summary>
    public class CopyConnectionStateTransition : ICopyConnectionStateTransition
    {
        private readonly Action<ICopyConnectionState> _moveToStateAction;
        private readonly IHubConnectPromiseFactory _hubConnectPromiseFactory;
        private readonly ICIdProtoAuthRequestsFactory _authRequestsFactory;
        private readonly ICIdAuthenticationErrorTranslator _errorTranslator;
        private readonly ICIdTokenAuthenticationResultFactory _resultFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public CopyConnectionStateTransition(Action<ICopyConnectionState> moveToStateAction, IHubConnectPromiseFactory hubConnectPromiseFactory,
                                             ICIdProtoAuthRequestsFactory authRequestsFactory, ICIdAuthenticationErrorTranslator errorTranslator,
                                             ICIdTokenAuthenticationResultFactory resultFactory, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _moveToStateAction = moveToStateAction;
            _hubConnectPromiseFactory = hubConnectPromiseFactory;
            _authRequestsFactory = authRequestsFactory;
            _errorTranslator = errorTranslator;
            _resultFactory = resultFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public void MoveToDisconnectedState(DisconnectReason disconnectReason)
        {
            // The disconnected state gets only the reason, so the login context and its profile
            // are not carried past this move.
            _moveToStateAction(new DisconnectedState(disconnectReason));
        }

        public void MoveToConnectingState(ILoginWithTokenContext loginWithTokenContext)
        {
            // A new state object per move also means a new cancellation token, so a repeat visit
            // after a failure never reuses a token that an earlier Exit cancelled.
            _moveToStateAction(new ConnectingState(loginWithTokenContext, _hubConnectPromiseFactory, _privateCancellationTokenFactory));
        }

        public void MoveToAuthenticatingState(ILoginWithTokenContext loginWithTokenContext)
        {
            _moveToStateAction(new AuthenticatingState(loginWithTokenContext, _authRequestsFactory, _errorTranslator, _resultFactory,
                                                       _privateCancellationTokenFactory));
        }

        /// <summary>
        /// The context passed here is the one that AuthenticatingState has just filled with the
        /// profile.
        /// </summary>
        public void MoveToAuthenticatedState(ILoginWithTokenContext loginWithTokenContext)
        {
            _moveToStateAction(new AuthenticatedState(loginWithTokenContext));
        }

        public void MoveToConnectFailedState(ILoginWithTokenContext loginWithTokenContext, Error error)
        {
            // The error travels together with the context, so the failed state receives both the
            // login attempt and its cause.
            _moveToStateAction(new ConnectFailedState(loginWithTokenContext, error));
        }
    }
}
