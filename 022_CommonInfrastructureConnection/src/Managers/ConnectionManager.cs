/*
 * Coordinates the server and CId connections behind one interface. Login, sign-up and disconnect
 * calls go either to the connection state machine or to the CId main connection manager. Before
 * each login or sign-up starts, and again after server authentication or a CId login, it notifies
 * the dependent-services initializer. The constructor subscribes to three events from the two
 * managers, and Dispose disposes the state machine and removes those subscriptions. If the reset
 * checker accepts a CId login error, the server connection is disconnected with the
 * CIdAuthCredentialsReset reason.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Managers.StateMachine;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Connection.Managers
{
    [Export(InstanceKind.Single, typeof (IConnectionManager))]
    public class ConnectionManager : IConnectionManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ConnectionManager");

        private readonly ICIdAuthCredentialsResetChecker _cIdAuthCredentialsResetChecker;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IConnectionDependentServicesInitializer _connectionDependentServicesInitializer;
        private readonly IConnectionStateMachine _connectionStateMachine;
        private readonly IServerConnectionManager _serverConnectionManager;

        public ConnectionManager(IServerConnectionManager serverConnectionManager,
                                 ICIdMainConnectionManager cIdMainConnectionManager,
                                 IConnectionStateMachine connectionStateMachine,
                                 ICIdAuthCredentialsResetChecker cIdAuthCredentialsResetChecker,
                                 IConnectionDependentServicesInitializer connectionDependentServicesInitializer)
        {
            _serverConnectionManager = serverConnectionManager;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _connectionStateMachine = connectionStateMachine;
            _cIdAuthCredentialsResetChecker = cIdAuthCredentialsResetChecker;
            _connectionDependentServicesInitializer = connectionDependentServicesInitializer;

            // These three handlers stay attached for the object's lifetime, and Dispose removes
            // exactly these three, so any subscription added here needs a matching removal there.
            _cIdMainConnectionManager.LoginError += OnCIdConnectionLoginError;
            _cIdMainConnectionManager.LoggedIn += OnLoggedInToCid;
            _serverConnectionManager.Authenticated += OnAuthenticatedToServer;
        }

        /// <summary>
        /// Only the CId connection is dropped, by calling the CId manager directly, and the server
        /// connection is left as it is; LogOutFromCId is the path that also disconnects the server.
        /// </summary>
        public void DisconnectFromCId(DisconnectReason disconnectReason)
        {
            _logger.Info($"DisconnectFromCId reason: {disconnectReason}");
            _cIdMainConnectionManager.Disconnect(disconnectReason);
        }

        /// <summary>
        /// The server disconnect goes through the state machine, not the server connection manager.
        /// LogOutFromCId and the credential-reset handler reach the server through this same
        /// method.
        /// </summary>
        public void DisconnectFromServer(DisconnectReason disconnectReason)
        {
            _logger.Info($"DisconnectFromServer reason: {disconnectReason}");
            _connectionStateMachine.DisconnectFromServer(disconnectReason);
        }

        /// <summary>
        /// This is a pure query: unlike LoginToServer it does not notify the dependent-services
        /// initializer. An AuthenticationMethod value outside the three cases throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool CanLoginToServer(ITraderCredentials credentials, AuthenticationMethod method)
        {
            switch (method)
            {
                case AuthenticationMethod.Auto:
                    // Automatic allows login if either method is possible; LoginToServer applies
                    // the same preference with PELLARO first.
                    return _connectionStateMachine.CanLoginWithPELLARO(credentials) ||
                           _connectionStateMachine.CanLoginWithPassword(credentials);

                case AuthenticationMethod.Password:
                    return _connectionStateMachine.CanLoginWithPassword(credentials);

                case AuthenticationMethod.PellaRo:
                    return _connectionStateMachine.CanLoginWithPELLARO(credentials);

                default:
                    throw new ArgumentOutOfRangeException("method", method, null);
            }
        }

        public event Action CanLoginToServerChanged
        {
            // Subscriptions are forwarded to the state machine, which stores and raises the
            // handlers; this class keeps no handler list of its own.
            add { _connectionStateMachine.CanLoginToServerChanged += value; }
            remove { _connectionStateMachine.CanLoginToServerChanged -= value; }
        }

        public IPromise<AuthenticationActionResult> LoginToServer(ITraderCredentials credentials,
                                                                  AuthenticationMethod method)
        {
            // credentials must not be null, because this log line reads credentials.Login before
            // anything else runs.
            _logger.Info($"LoginToServer login: {credentials.Login}, method: {method}");
            // The initializer is notified before the method is checked, so it runs even when the
            // switch later throws for an unknown method.
            OnBeforeConnectionStarted();
            switch (method)
            {
                case AuthenticationMethod.Auto:
                    // In Auto only the PELLARO check is made. When it is false,
                    // AuthenticateWithPassword is called without first checking
                    // CanLoginWithPassword, and the returned promise carries that attempt's
                    // outcome.
                    var canLoginWithPellaro = _connectionStateMachine.CanLoginWithPELLARO(credentials);
                    _logger.Info($"canLoginWithPellaro: {canLoginWithPellaro}");
                    // PELLARO is preferred when possible; password is the fallback, even if it would
                    // also fail.
                    return canLoginWithPellaro
                               ? _connectionStateMachine.AuthenticateWithPELLARO(credentials)
                               : _connectionStateMachine.AuthenticateWithPassword(credentials);

                case AuthenticationMethod.Password:
                    return _connectionStateMachine.AuthenticateWithPassword(credentials);

                case AuthenticationMethod.PellaRo:
                    return _connectionStateMachine.AuthenticateWithPELLARO(credentials);

                default:
                    throw new ArgumentOutOfRangeException("method", method, null);
            }
        }

        public IServerConnectionStatusProvider Server
        {
            // The caller gets the server connection manager object itself, typed only as a status
            // provider.
            get { return _serverConnectionManager; }
        }

        public ICIdMainConnectionStatusProvider CId
        {
            // As with Server, the CId manager object is returned, typed as its status-provider
            // interface.
            get { return _cIdMainConnectionManager; }
        }

        public IPromise<CIdTokenAuthenticationResult> LoginToCId(String authToken,
                                                                 string reconnectToken)
        {
            // Like every login and sign-up entry point, this notifies the initializer first and
            // then returns the CId manager's promise without wrapping it.
            OnBeforeConnectionStarted();
            return _cIdMainConnectionManager.LoginWithToken(authToken, reconnectToken);
        }

        public IPromise<CIdExternalTokenAuthenticationResult> LoginToCIdWithExternalToken(String externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn)
        {
            OnBeforeConnectionStarted();
            return _cIdMainConnectionManager.SignInWithExternalToken(externalToken, externalTokenType, keepLoggedIn);
        }

        public IPromise<CIdCredentialsAuthenticationResult> LoginToCIdWithCredentials(string login,
                                                                                      String password,
                                                                                      bool keepLoggedIn)
        {
            OnBeforeConnectionStarted();
            return _cIdMainConnectionManager.SignInWithCredentials(login, password, keepLoggedIn);
        }

        public IPromise<CIdSignUpResult> SignUpToCId(string email, string password, bool reconnectAutomatically)
        {
            OnBeforeConnectionStarted();
            // Sign-up counts as a connection start too, so it triggers the same initializer
            // notification as the login methods.
            return _cIdMainConnectionManager.SignUp(email, password, reconnectAutomatically);
        }

        public IPromise<PromiseResult> LogOutFromCId(DisconnectReason reason)
        {
            _logger.Info("[XT-10261] ConnectionManager.LogOutFromCId() called");
            // The server disconnect is chained with OnCompleted, so it runs with the caller's
            // reason after the CId logout promise completes; the completion argument e is ignored.
            return _cIdMainConnectionManager.LogOut().OnCompleted(e => DisconnectFromServer(reason));
        }

        private void OnAuthenticatedToServer(AuthenticatedArgs obj)
        {
            // The server and CId notifications come from separate events with separate handlers,
            // so each one reaches the initializer on its own.
            _connectionDependentServicesInitializer.OnConnectedToServer();
        }

        private void OnLoggedInToCid(CIdLoggedInEventArgs obj)
        {
            _connectionDependentServicesInitializer.OnConnectedToCid();
        }

        private void OnBeforeConnectionStarted()
        {
            // Called from all five login and sign-up methods, so the initializer hears about every
            // connection attempt before the attempt is made.
            _connectionDependentServicesInitializer.OnBeforeConnectionStarted();
        }

        private void OnCIdConnectionLoginError(Error error)
        {
            // Login errors the checker does not flag are ignored here. A flagged error ends the
            // server session with a reason that marks it as a credential reset.
            if (!_cIdAuthCredentialsResetChecker.ShouldResetCredentials(error))
            {
                return;
            }

            DisconnectFromServer(DisconnectReason.CIdAuthCredentialsReset);
        }

        public void Dispose()
        {
            // The state machine is disposed first and the handlers are detached after it. The
            // injected server and CId managers are not disposed here.
            _connectionStateMachine.Dispose();

            _cIdMainConnectionManager.LoginError -= OnCIdConnectionLoginError;
            _cIdMainConnectionManager.LoggedIn -= OnLoggedInToCid;
            _serverConnectionManager.Authenticated -= OnAuthenticatedToServer;
        }
    }
}
