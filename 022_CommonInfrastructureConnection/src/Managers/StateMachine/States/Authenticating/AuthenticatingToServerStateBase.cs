/*
 * Runs one server login attempt. Enter subscribes to the server connection manager's
 * authentication events and starts Authenticate with the held credentials. Whichever event arrives
 * records a result and picks the next state. Exit unsubscribes and completes the promise with the
 * recorded result, so the caller learns the outcome only when the state is left. A timeout instead
 * hands the same credentials and promise to the auto-authenticate fork without completing the
 * promise, so the retry completes it later.
 */
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    public abstract class AuthenticatingToServerStateBase : ConnectionStateBase
    {
        private readonly Promise<AuthenticationActionResult> _authenticationActionResultPromise;
        private readonly ITraderCredentials _credentials;

        /// <summary>
        /// Starts as an internal-error result. The promise receives this if the state is left, for
        /// example by a disconnect, before success or failure arrives.
        /// </summary>
        private AuthenticationActionResult _authenticationActionResult = new AuthenticationActionResult(ConnectionFailedResult.InternalError);
        private bool _needRaiseAuthenticationPromiseCompleteUponExit = true;

        protected AuthenticatingToServerStateBase(string name, ITraderCredentials credentials, Promise<AuthenticationActionResult> authenticationActionResultPromise)
            : base(name)
        {
            _credentials = credentials;
            _authenticationActionResultPromise = authenticationActionResultPromise;
        }

        public override void Enter()
        {
            base.Enter();

            Logger.Info(_credentials.IsLoggedInWithPellaro ? "Login with PELLARO" : "Login with password");

            var connectionManager = Context.ServerConnectionManager;
            connectionManager.Authenticated += ConnectionManagerOnAuthenticated;
            connectionManager.AuthenticateFailed += ConnectionManagerOnAuthenticateFailed;
            connectionManager.AuthenticationTimeoutNeedReconnection += ConnectionManagerOnAuthenticationTimeout;
            connectionManager.Authenticate(_credentials);
        }

        private void ConnectionManagerOnAuthenticationTimeout()
        {
            // Clearing the flag keeps Exit from completing the promise, because the promise is
            // passed on to the fork state and is completed by the next attempt.
            _needRaiseAuthenticationPromiseCompleteUponExit = false;
            Transition.MoveToAutoAuthenticateToServerForkState(_credentials, _authenticationActionResultPromise);
        }

        private void ConnectionManagerOnAuthenticateFailed(ConnectionFailedResult obj)
        {
            _authenticationActionResult = new AuthenticationActionResult(obj);
            Transition.MoveToDisconnectedFromServerForkState();
        }

        private void ConnectionManagerOnAuthenticated(AuthenticatedArgs obj)
        {
            _authenticationActionResult = new AuthenticationActionResult(obj.Credentials);
            Transition.MoveToAuthenticatedToServerForkState();
        }

        public override void Exit()
        {
            var context = Context.ServerConnectionManager;

            context.Authenticated -= ConnectionManagerOnAuthenticated;
            context.AuthenticateFailed -= ConnectionManagerOnAuthenticateFailed;
            context.AuthenticationTimeoutNeedReconnection -= ConnectionManagerOnAuthenticationTimeout;

            // The promise is completed here, after unsubscribing, rather than in the handlers.
            // This way the result is also delivered when the state is left through
            // DisconnectFromServer or any other transition.
            if (_needRaiseAuthenticationPromiseCompleteUponExit)
            {
                _authenticationActionResultPromise.RaiseCompleted(_authenticationActionResult);
            }

            base.Exit();
        }

        public override void DisconnectFromServer(DisconnectReason reason)
        {
            Transition.MoveToDisconnectedFromServerForkState();

            base.DisconnectFromServer(reason);
        }
    }
}
