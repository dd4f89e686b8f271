/*
 * Chooses which trading account to log into once the cloud credentials repository is ready. Enter
 * subscribes to its IsReadyChanged event and also runs the check at once, and each run does
 * nothing until the repository reports ready. Exit unsubscribes. The last logged-in login is
 * looked up in the frontend credentials repository, and the check then moves to
 * auto-authentication, cloud account selection, automatic account creation or waiting. Losing the
 * CId main connection moves to the all-disconnected state.
 */
using System.Linq;
using System.Threading;
using Common.Domain.Account;
using Common.Domain.Application;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;
using Common.Domain.User;
using Common.Infrastructure.Connection.CreateAccount;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    public class AutoSelectTradingCredentialsState : AuthenticatedToHubStateBase
    {
        private readonly IFrontendCredentialsRepository _frontendCredentialsRepository;
        private readonly ILastLoggedUserPersistenceService _lastLoggedUserPersistenceService;
        private readonly IAutoCreateTradingAccountAvailableService _autoCreateTradingAccountAvailableService;

        public AutoSelectTradingCredentialsState(ICloudCredentialsRepository cloudCredentialsRepository, IFrontendCredentialsRepository frontendCredentialsRepository, ILastLoggedUserPersistenceService lastLoggedUserPersistenceService, IAutoCreateTradingAccountAvailableService autoCreateTradingAccountAvailableService)
            : base(nameof(AutoSelectTradingCredentialsState), cloudCredentialsRepository)
        {
            _frontendCredentialsRepository = frontendCredentialsRepository;
            _lastLoggedUserPersistenceService = lastLoggedUserPersistenceService;
            _autoCreateTradingAccountAvailableService = autoCreateTradingAccountAvailableService;
        }

        public override void Enter()
        {
            base.Enter();

            CloudCredentialsRepository.IsReadyChanged += OnCloudCredentialsReadyChanged;

            // Running the handler directly covers a repository that was already ready before
            // Enter.
            OnCloudCredentialsReadyChanged();
        }

        private void OnCloudCredentialsReadyChanged()
        {
            if (!CloudCredentialsRepository.IsReady)
            {
                return;
            }

            Logger.Info("Force pellaRo: Hub accounts are ready");

            var lastLoggedTraderCredentials = GetLastLoggedTraderCredentials();

            // Order of preference: the last used account if it can log in by PELLARO or saved
            // password, then any cloud account, then automatic creation, otherwise waiting.
            if (lastLoggedTraderCredentials != null && (CanLoginToServerWithPELLARO(lastLoggedTraderCredentials) || CanLoginToServerWithPassword(lastLoggedTraderCredentials)))
            {
                Logger.Info($"Force pellaRo: Last logged in user: {lastLoggedTraderCredentials.Login}");
                // The promise is created here and not kept, so this state does not observe the
                // login outcome.
                Transition.MoveToAutoAuthenticateToServerForkState(lastLoggedTraderCredentials, new Promise<AuthenticationActionResult>(CancellationToken.None));
            }
            else if (CloudCredentialsRepository.Credentials.Any())
            {
                // Reached when the last account is missing or can use neither PELLARO nor a
                // remembered password. Selecting a cloud account then prefers a Live one.
                Transition.MoveToAutoSelectCloudCredentialsState();
            }
            else if(_autoCreateTradingAccountAvailableService.IsAvailable())
            {
	            // Only tried when the repository holds no cloud accounts at all.
	            Transition.MoveToAutoCreateTradingAccountState();
			}
			else
            {
                // With no accounts and creation unavailable, the wait state holds until
                // credentials are added.
                Transition.MoveToWaitForCloudAccountsState();
            }
        }

        private ITraderCredentials GetLastLoggedTraderCredentials()
        {
            // LastLoggedLogin is nullable. When it has no value, or the login is not a key in the
            // frontend credentials, the method returns null and the first branch above is skipped.
            var lastLogged = _lastLoggedUserPersistenceService.LastLoggedLogin;
            ITraderCredentials traderCredentials = null;
            if (lastLogged != null)
            {
                _frontendCredentialsRepository.Credentials.TryGetValue(lastLogged.Value, out traderCredentials);
            }
            return traderCredentials;
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();

            Transition.MoveToAllConnectionsDisconnectedState();
        }

        public override void Exit()
        {
            CloudCredentialsRepository.IsReadyChanged -= OnCloudCredentialsReadyChanged;

            base.Exit();
        }
    }
}
