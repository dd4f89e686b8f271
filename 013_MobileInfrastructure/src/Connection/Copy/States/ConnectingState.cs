/*
 * Opens the connection through a hub connect promise in Enter. Success moves on to authentication
 * with the same login context, while a failure or a disconnect moves to ConnectFailed with a hub
 * connection error. The state reports Authenticating, so callers of the manager see one state from
 * connect through authentication.
 */
using Common.Connection;
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Connections.CId;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// Opens the copy connection. Leaving the state cancels the attempt, so a late result of it
    /// cannot move the machine.
    /// </summary>
    public class ConnectingState : CopyConnectionStateBase
    {
        private readonly IHubConnectPromiseFactory _hubConnectPromiseFactory;
        private readonly IPrivateCancellationToken _cancellationToken;

        public ConnectingState(ILoginWithTokenContext loginContext, IHubConnectPromiseFactory hubConnectPromiseFactory,
                               IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(loginContext)
        {
            _hubConnectPromiseFactory = hubConnectPromiseFactory;
            _cancellationToken = privateCancellationTokenFactory.Create();
        }

        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Authenticating;

        public override void Enter()
        {
            // This state hands the token's public form to the promise, while AuthenticatingState
            // hands its system threading token to the request.
            _hubConnectPromiseFactory.Create(Connection, _cancellationToken.PublicToken)
                .OnSuccess(result => Transition.MoveToAuthenticatingState(LoginContext))
                .OnFailure(result => Transition.MoveToConnectFailedState(LoginContext, new HubConnectionError()));
        }

        public override void OnDisconnected(DisconnectReason disconnectReason)
        {
            Transition.MoveToConnectFailedState(LoginContext, new HubConnectionError());
        }

        public override void Exit()
        {
            // Cancelling on every Exit covers both the normal move to authentication and a move to
            // failure.
            _cancellationToken.TryCancel();
        }
    }
}
