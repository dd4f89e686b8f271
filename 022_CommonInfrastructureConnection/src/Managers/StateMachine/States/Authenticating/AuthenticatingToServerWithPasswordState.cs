/*
 * Runs the shared server login flow with no overrides, so CId readiness changes are only logged
 * and do not interrupt a login in progress.
 */
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    public class AuthenticatingToServerWithPasswordState : AuthenticatingToServerStateBase
    {
        public AuthenticatingToServerWithPasswordState(ITraderCredentials credentials, Promise<AuthenticationActionResult> authenticationActionResultPromise)
            : base(nameof(AuthenticatingToServerWithPasswordState), credentials, authenticationActionResultPromise)
        {
        }
    }
}
