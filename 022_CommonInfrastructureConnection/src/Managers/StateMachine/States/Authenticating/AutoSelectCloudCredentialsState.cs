/*
 * Picks one cloud account and starts auto-authentication with it using a new promise. It takes the
 * first account with the Live environment, or the first account of any kind if there is none.
 */
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    public class AutoSelectCloudCredentialsState : AuthenticatedToHubStateBase
    {
        public AutoSelectCloudCredentialsState(ICloudCredentialsRepository cloudCredentialsRepository)
            : base(nameof(AutoSelectCloudCredentialsState), cloudCredentialsRepository)
        {
        }

        public override void Enter()
        {
            base.Enter();

            // First throws if the repository holds no credentials, so this state needs at least
            // one to exist on entry.
            var credentials = CloudCredentialsRepository.Credentials.FirstOrDefault(credentials1 => credentials1.EnvironmentType == EnvironmentType.Live)
                              ?? CloudCredentialsRepository.Credentials.First();

            Transition.MoveToAutoAuthenticateToServerForkState(credentials, new Promise<AuthenticationActionResult>());
        }
    }
}
