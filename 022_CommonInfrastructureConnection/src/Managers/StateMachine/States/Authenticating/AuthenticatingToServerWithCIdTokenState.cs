/*
 * Runs the shared server login flow unchanged, except that losing the CId main connection abandons
 * the attempt. It moves to the all-disconnected state, and the base Exit completes the promise
 * with the result recorded so far.
 */
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    public class AuthenticatingToServerWithCIdTokenState : AuthenticatingToServerStateBase
    {
        public AuthenticatingToServerWithCIdTokenState(ITraderCredentials credentials, Promise<AuthenticationActionResult> authenticationActionResultPromise)
            : base(nameof(AuthenticatingToServerWithCIdTokenState), credentials, authenticationActionResultPromise)
        {
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();

            Transition.MoveToAllConnectionsDisconnectedState();
        }
    }
}
