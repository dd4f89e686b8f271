/*
 * Builds the next connection state for the machine. Each MoveTo method constructs one concrete
 * state, passes it only the services it needs plus any credentials and authentication promise, and
 * raises MovedToState with it. The machine handles that event by exiting the current state and
 * entering the new one, so calling a MoveTo method is how a state leaves itself. Lazy dependencies
 * are resolved only when a state that needs them is built, so the services behind them are not
 * created while the machine stays in states that do not use them.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;
using Common.Domain.User;
using Common.Infrastructure.Connection.CreateAccount;
using Common.Infrastructure.Connection.Managers.StateMachine.States;
using Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.Managers.StateMachine
{
    /// <summary>
    /// PerDependency: one instance is created per state entry, and it only builds the next state
    /// and raises MovedToState.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IConnectionStateTransition))]
    public class ConnectionStateTransition : IConnectionStateTransition
    {
        /// <summary>
        /// Lazy fields are read with .Value inside the MoveTo method that needs them, which defers
        /// their creation until that state is first built. The other services are passed to states
        /// as they were injected.
        /// </summary>
        private readonly Lazy<IAutoCreateAccountErrorHandleStrategyService> _autoCreateAccountErrorHandleStrategyService;
        private readonly IAutoCreateAccountSuccessHandleStrategyService _autoCreateAccountSuccessHandleStrategyService;
        private readonly Lazy<IAutoCreateNewTradingAccountService> _autoCreateNewTradingAccountService;
        private readonly IAutoCreateTradingAccountAvailableService _autoCreateTradingAccountAvailableService;
        private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
        private readonly ICIdAuthTokenStorage _cIdAuthTokenStorage;
        private readonly Lazy<ICloudCredentialsRepository> _cloudCredentialsRepository;
        private readonly Lazy<IFrontendCredentialsRepository> _frontendCredentialsRepository;
        private readonly IHubAuthTokenService _hubAuthTokenService;
        private readonly ILastLoggedUserPersistenceService _lastLoggedUserPersistenceService;
        private readonly Lazy<ILoginableLinkedAccountRepository> _loginableLinkedAccountRepository;

        public ConnectionStateTransition(
            Lazy<ILoginableLinkedAccountRepository> loginableLinkedAccountRepository,
            IHubAuthTokenService hubAuthTokenService,
            ICIdAuthTokenStorage cIdAuthTokenStorage,
            Lazy<ICloudCredentialsRepository> cloudCredentialsRepository,
            Lazy<IFrontendCredentialsRepository> frontendCredentialsRepository,
            Lazy<IAutoCreateNewTradingAccountService> autoCreateNewTradingAccountService,
            ILastLoggedUserPersistenceService lastLoggedUserPersistenceService,
            ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            IAutoCreateAccountSuccessHandleStrategyService autoCreateAccountSuccessHandleStrategyService,
            IAutoCreateTradingAccountAvailableService autoCreateTradingAccountAvailableService,
            Lazy<IAutoCreateAccountErrorHandleStrategyService> autoCreateAccountErrorHandleStrategyService)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _hubAuthTokenService = hubAuthTokenService;
            _cIdAuthTokenStorage = cIdAuthTokenStorage;
            _cloudCredentialsRepository = cloudCredentialsRepository;
            _frontendCredentialsRepository = frontendCredentialsRepository;
            _autoCreateNewTradingAccountService = autoCreateNewTradingAccountService;
            _lastLoggedUserPersistenceService = lastLoggedUserPersistenceService;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
            _autoCreateAccountSuccessHandleStrategyService = autoCreateAccountSuccessHandleStrategyService;
            _autoCreateTradingAccountAvailableService = autoCreateTradingAccountAvailableService;
            _autoCreateAccountErrorHandleStrategyService = autoCreateAccountErrorHandleStrategyService;
        }

        public event Action<IConnectionState> MovedToState;

        /// <summary>
        /// AutoSelectTradingCredentialsState receives both credential repositories, the
        /// last-logged-user persistence service and the trading-account availability service.
        /// </summary>
        public void MoveToAutoSelectTradingAccountOfPellaroState()
        {
            RaiseMovedToState(new AutoSelectTradingCredentialsState(_cloudCredentialsRepository.Value,
                _frontendCredentialsRepository.Value, _lastLoggedUserPersistenceService, _autoCreateTradingAccountAvailableService));
        }

        public void MoveToAllConnectionsDisconnectedState()
        {
            // This state takes no constructor arguments. It reaches the CId connection manager
            // through the context given to it at Initialize.
            RaiseMovedToState(new AllConnectionsDisconnectedState());
        }

        public void MoveToAllConnectionsReadyState()
        {
            RaiseMovedToState(new AllConnectionsReadyState(_cloudCredentialsRepository.Value));
        }
        
        public void MoveToAuthenticatingToServerWithPasswordState(ITraderCredentials credentials, Promise<AuthenticationActionResult> authenticationActionResultPromise)
        {
            // The caller's promise travels into the new state together with the credentials; this
            // class never completes it itself.
            RaiseMovedToState(new AuthenticatingToServerWithPasswordState(credentials, authenticationActionResultPromise));
        }

        public void MoveToAuthenticatingToServerWithCIdTokenState(ITraderCredentials credentials, Promise<AuthenticationActionResult> authenticationActionResultPromise)
        {
            RaiseMovedToState(new AuthenticatingToServerWithCIdTokenState(credentials, authenticationActionResultPromise));
        }

        public void MoveToReceivingPellaroAuthenticationTokenState(ITraderCredentials credentials, Promise<AuthenticationActionResult> authenticationActionResultPromise)
        {
            // The token-receiving state gets the most services of any state built here: the cloud
            // credentials repository, the hub token service, the CId token storage, the
            // linked-account repository and the cancellation source factory, along with the
            // caller's promise.
            RaiseMovedToState(new ReceivingPellaroAuthenticationTokenState(credentials, authenticationActionResultPromise,
              _cloudCredentialsRepository.Value, _hubAuthTokenService, _cIdAuthTokenStorage, _loginableLinkedAccountRepository.Value, _cancellationTokenSourceFactory));
        }
        
        public void MoveToAuthenticatedToServerState()
        {
            RaiseMovedToState(new AuthenticatedToServerState());
        }
        
        public void MoveToWaitForCloudAccountsState()
        {
            RaiseMovedToState(new WaitForCloudAccountsState(_cloudCredentialsRepository.Value));
        }

        public void MoveToDisconnectedFromServerForkState()
        {
            RaiseMovedToState(new States.Forks.DisconnectedFromServerForkConnectionState());
        }

        public void MoveToAuthenticatedToServerForkState()
        {
            RaiseMovedToState(new States.Forks.AuthenticatedToServerForkConnectionState());
        }

        public void MoveToAutoAuthenticateToServerForkState(ITraderCredentials credentials,
            Promise<AuthenticationActionResult> authenticationActionResultPromise)
        {
            // Unlike the fork states above, this one receives the credentials, the cloud
            // credentials repository and the caller's promise.
            RaiseMovedToState(new AutoAuthenticateToServerForkState(credentials, _cloudCredentialsRepository.Value, authenticationActionResultPromise));
        }

        public void MoveToAutoCreateTradingAccountState()
        {
            // Three lazy dependencies are resolved here, so the account creation and error
            // handling services are created only once this state is first reached.
            var state = new AutoCreateTradingAccountState(_cloudCredentialsRepository.Value, 
                _autoCreateNewTradingAccountService.Value, _autoCreateAccountErrorHandleStrategyService.Value, 
                _cancellationTokenSourceFactory, _autoCreateAccountSuccessHandleStrategyService);
            RaiseMovedToState(state);

        }

        public void MoveToAutoSelectCloudCredentialsState()
        {
            RaiseMovedToState(new AutoSelectCloudCredentialsState(_cloudCredentialsRepository.Value));
        }

        public void MoveToCheckTradingAccountState()
        {
            RaiseMovedToState(new CheckTradingCredentialsState(_cloudCredentialsRepository.Value));
        }

        private void RaiseMovedToState(IConnectionState connectionState)
        {
            // Nothing switches state in this class. The machine's OnMovedToState does the exit and
            // entry, and it is attached from this transition's creation until the owning state
            // exits.
            MovedToState.Raise(connectionState);
        }
    }
}
