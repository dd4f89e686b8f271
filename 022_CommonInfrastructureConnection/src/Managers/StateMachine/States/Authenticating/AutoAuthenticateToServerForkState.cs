using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    /// <summary>
    /// Chooses between a PELLARO token login and a password login for the same credentials and
    /// promise, preferring PELLARO when the current state allows it.
    /// </summary>
    public class AutoAuthenticateToServerForkState : AuthenticatedToHubStateBase
    {
        private readonly ITraderCredentials _credentials;
        private readonly Promise<AuthenticationActionResult> _authenticationActionPromise;

        public AutoAuthenticateToServerForkState(ITraderCredentials credentials, ICloudCredentialsRepository cloudCredentialsRepository, Promise<AuthenticationActionResult> authenticationActionPromise)
            : base(nameof(AutoAuthenticateToServerForkState), cloudCredentialsRepository)
        {
            _credentials = credentials;
            _authenticationActionPromise = authenticationActionPromise;
        }

        public override void Enter()
        {
            base.Enter();

            // CanLoginToServerWithPELLARO is decided by the hub base class. When it refuses, the
            // password path is used even if no password is remembered.
            if (CanLoginToServerWithPELLARO(_credentials))
            {
                Transition.MoveToReceivingPellaroAuthenticationTokenState(_credentials, _authenticationActionPromise);
            }
            else
            {
                // The same promise is passed on, so the original caller receives the final result
                // of whichever path is taken.
                Transition.MoveToAuthenticatingToServerWithPasswordState(_credentials, _authenticationActionPromise);
            }
        }
    }
}
