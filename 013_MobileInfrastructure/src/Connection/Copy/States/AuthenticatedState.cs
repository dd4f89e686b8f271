using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// Completes the login with the profile the server returned. A later login is answered with the
    /// same result; a disconnect drops to Disconnected with its reason.
    /// </summary>
    public class AuthenticatedState : CopyConnectionStateBase
    {
        public AuthenticatedState(ILoginWithTokenContext loginContext) : base(loginContext)
        {
        }

        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Authenticated;

        public override void Enter()
        {
            LoginContext.LoginPromise.RaiseCompleted(CreateResult());
        }

        public override IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            return Promise.WithResult(CreateResult());
        }

        public override void OnDisconnected(DisconnectReason disconnectReason)
        {
            Transition.MoveToDisconnectedState(disconnectReason);
        }

        private CIdTokenAuthenticationResult CreateResult()
        {
            return new CIdTokenAuthenticationResult(LoginContext.Profile, LoginContext.ReconnectToken, LoginContext.AuthToken);
        }
    }
}
