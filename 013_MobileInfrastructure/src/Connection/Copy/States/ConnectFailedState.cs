using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// Passing state: moves on to Disconnected at once, then fails the login with its error, so
    /// whoever handles the failure already sees the connection disconnected and may log in again.
    /// </summary>
    public class ConnectFailedState : CopyConnectionStateBase
    {
        private readonly Error _error;

        public ConnectFailedState(ILoginWithTokenContext loginContext, Error error) : base(loginContext)
        {
            _error = error;
        }

        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Disconnected;

        public override void Enter()
        {
            Transition.MoveToDisconnectedState(DisconnectReason.ConnectionError);
            LoginContext.LoginPromise.RaiseCompleted(new CIdTokenAuthenticationResult(_error));
        }
    }
}
