/*
 * Shared base for states reached after hub authentication. While current, it relays changes in the
 * cloud credentials repository's readiness and in its credential list as CanLoginToServerChanged.
 * It also answers and starts PELLARO logins. The login check reads the repository at call time,
 * and a login request moves the machine to the token-receiving state with a new promise.
 */
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States
{
    public abstract class AuthenticatedToHubStateBase : ConnectionStateBase
    {
        protected readonly ICloudCredentialsRepository CloudCredentialsRepository;

        protected AuthenticatedToHubStateBase(string name, ICloudCredentialsRepository cloudCredentialsRepository) : base(name)
        {
            CloudCredentialsRepository = cloudCredentialsRepository;
        }

        public override void Enter()
        {
            base.Enter();
            CloudCredentialsRepository.IsReadyChanged += OnCloudCredentialsRepositoryIsReadyChanged;
            // Changes to readiness or to the credential list both raise CanLoginToServerChanged,
            // because the PELLARO login check reads both.
            CloudCredentialsRepository.Credentials.Changed += OnAccountsOfCurrentBrokerChanged;
        }

        public override void Exit()
        {
            CloudCredentialsRepository.IsReadyChanged -= OnCloudCredentialsRepositoryIsReadyChanged;
            CloudCredentialsRepository.Credentials.Changed -= OnAccountsOfCurrentBrokerChanged;
            base.Exit();
        }

        private void OnAccountsOfCurrentBrokerChanged()
        {
            RaiseCanLoginToServerChanged();
        }

        protected virtual void OnCloudCredentialsRepositoryIsReadyChanged()
        {
            RaiseCanLoginToServerChanged();
        }

        public override bool CanLoginToServerWithPELLARO(ITraderCredentials credentials)
        {
            // Returns false for null credentials or for a repository that is not ready. Otherwise
            // it returns true only when some stored credential Matches the given one, so an empty
            // list also gives false.
            return credentials != null && 
                   ((IReadyStatusProviderBase) CloudCredentialsRepository).IsReady &&
                   CloudCredentialsRepository.Credentials.Any(x => x.Matches(credentials));
        }

        public override IPromise<AuthenticationActionResult> LoginToServerWithPELLARO(ITraderCredentials credentials)
        {
            var authenticationActionResultPromise = new Promise<AuthenticationActionResult>();

            // The move happens before the promise is returned, so the new state has already been
            // entered by the time the caller first sees the promise.
            Transition.MoveToReceivingPellaroAuthenticationTokenState(credentials, authenticationActionResultPromise);
            return authenticationActionResultPromise;
        }
    }
}
