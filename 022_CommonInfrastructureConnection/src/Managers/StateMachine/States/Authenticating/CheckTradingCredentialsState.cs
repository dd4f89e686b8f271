/*
 * Decides, once the cloud credentials repository is ready, whether the current trading server
 * login can be kept. If the server connection is ready and authenticated, and its current user
 * matches one of the cloud credentials, the state moves straight to all connections ready.
 * Otherwise it moves on to automatically selecting a trading account. The check runs on Enter and
 * on each IsReadyChanged event until Exit unsubscribes, and losing the CId main connection moves
 * to the all-disconnected state.
 */
using System.Linq;
using Common.Domain.Account;
using Common.Domain.ApplicationState;
using Common.Domain.Connection;
using Common.Domain.Repositories.Account;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    public class CheckTradingCredentialsState : AuthenticatedToHubStateBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CheckTradingCredentialsState");

        public CheckTradingCredentialsState(ICloudCredentialsRepository cloudCredentialsRepository)
            : base(nameof(CheckTradingCredentialsState), cloudCredentialsRepository)
        {
        }

        public override void Enter()
        {
            base.Enter();

            CloudCredentialsRepository.IsReadyChanged += OnCloudCredentialsRepositoryReadyChanged;

            OnCloudCredentialsRepositoryReadyChanged();
        }

        public override void Exit()
        {
            CloudCredentialsRepository.IsReadyChanged -= OnCloudCredentialsRepositoryReadyChanged;

            base.Exit();
        }

        private void OnCloudCredentialsRepositoryReadyChanged()
        {
            _logger.Info(nameof(OnCloudCredentialsRepositoryReadyChanged));

            // Exited stops any run that comes after this state was left, so no transition starts
            // from a state that is no longer active.
            if (!CloudCredentialsRepository.IsReady || Exited)
            {
                return;
            }

            var isServerReadyAndAuthenticated = IsServerReadyAndAuthenticated();
            var isServerUserLoggedInAndContainsInCloud = IsServerUserLoggedInAndContainsInCloud();

            _logger.Info($"isServerReadyAndAuthenticated: {isServerReadyAndAuthenticated}, isServerUserLoggedInAndContainsInCloud: {isServerUserLoggedInAndContainsInCloud}");

            if (isServerReadyAndAuthenticated && isServerUserLoggedInAndContainsInCloud)
            {
                Logger.Info("Cloud user already logged in to server, skipping connect to trading account step");
                Transition.MoveToAllConnectionsReadyState();
            }
            else
            {
                Transition.MoveToAutoSelectTradingAccountOfPellaroState();
            }
        }

        private bool IsServerUserLoggedInAndContainsInCloud()
        {
            // False when no user is logged in on the server. Otherwise true only if some cloud
            // credential matches that user.
            return Context.ServerConnectionManager.CurrentUser != null && CloudCredentialsRepository.Credentials.Any(credential => credential.Matches(Context.ServerConnectionManager.CurrentUser));
        }

        private bool IsServerReadyAndAuthenticated()
        {
            // Both readiness and the Authenticated connection state are required, so a ready
            // connection that is not yet authenticated fails this check.
            return Context.ServerConnectionManager.IsReady && Context.ServerConnectionManager.State == ConnectionState.Authenticated;
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();

            Transition.MoveToAllConnectionsDisconnectedState();
        }
    }
}
