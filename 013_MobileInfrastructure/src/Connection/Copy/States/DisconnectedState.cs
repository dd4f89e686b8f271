using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// No login runs. Entering drops the connection with the state's reason; only a login leaves
    /// this state.
    /// </summary>
    public class DisconnectedState : CopyConnectionStateBase
    {
        private readonly DisconnectReason _disconnectReason;

        public DisconnectedState(DisconnectReason disconnectReason) : base(null)
        {
            _disconnectReason = disconnectReason;
        }

        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Disconnected;

        public override void Enter()
        {
            // Does nothing when the connection is not ready.
            Connection.Disconnect(_disconnectReason);
        }

        public override IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            var loginContext = new LoginWithTokenContext(authToken, reconnectToken);
            Transition.MoveToConnectingState(loginContext);
            return loginContext.LoginPromise;
        }
    }
}
