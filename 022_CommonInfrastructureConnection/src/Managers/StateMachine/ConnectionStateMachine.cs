/*
 * Runs the connection states: exactly one IConnectionState is current, and public calls are
 * forwarded to it. A state changes the machine only by raising MovedToState on the transition
 * object it was given. Each state entry gets a fresh transition from the factory. A move detaches
 * the old state's transition and CanLoginToServerChanged handlers, calls Exit, enters the new
 * state and then raises CanLoginToServerChanged. The machine starts in
 * AllConnectionsDisconnectedState, and Dispose exits whichever state is current.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Managers.StateMachine.States;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Connection.Managers.StateMachine
{
    [Export(InstanceKind.PerDependency, typeof(IConnectionStateMachine))]
    public class ConnectionStateMachine : IConnectionStateMachine
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ConnectionStateMachine");

        private readonly IConnectionStateContext _stateContext;
        private readonly IFactory<IConnectionStateTransition> _transitionsFactory;
        private IConnectionState _state;

        public ConnectionStateMachine(IConnectionStateContext stateContext, IFactory<IConnectionStateTransition> transitionsFactory)
        {
            _stateContext = stateContext;
            _transitionsFactory = transitionsFactory;

            // The first state is entered directly, because OnMovedToState would read a previous
            // state that does not exist yet.
            OnEnterState(new AllConnectionsDisconnectedState());
        }

        public bool CanLoginWithPassword(ITraderCredentials credentials)
        {
            return _state.CanLoginToServerWithPassword(credentials);
        }

        public event Action CanLoginToServerChanged;

        public IPromise<AuthenticationActionResult> AuthenticateWithPELLARO(ITraderCredentials credentials)
        {
            // The flag is set on the caller's credentials object before the current state sees it.
            // AuthenticateWithPassword clears it the same way.
            credentials.IsLoggedInWithPellaro = true;
            _logger.Info($"Set IsLoggedInWithPELLARO = true");
            return _state.LoginToServerWithPELLARO(credentials);
        }

        public IPromise<AuthenticationActionResult> AuthenticateWithPassword(ITraderCredentials credentials)
        {
            credentials.IsLoggedInWithPellaro = false;
            _logger.Info($"Set IsLoggedInWithPELLARO = false");
            return _state.LoginToServerWithPassword(credentials);
        }

        public void DisconnectFromServer(DisconnectReason reason)
        {
            _logger.Info($"DisconnectFromServer reason {reason}");
            _state.DisconnectFromServer(reason);
        }

        public bool CanLoginWithPELLARO(ITraderCredentials credentials)
        {
            var canLogin = _state.CanLoginToServerWithPELLARO(credentials);
            _logger.Info($"canLoginToServerWithPellaro: {canLogin}, _state: {_state.Name}");
            return canLogin;

        }

        private void OnMovedToState(IConnectionState newState)
        {
            var oldState = _state;
            _logger.Info("ConnectionStateMachine: moving {0} -> {1}", oldState.Name, newState.Name);
            // The old state's transition handler is removed before the new state is entered, so a
            // later MovedToState from that old transition no longer moves the machine.
            OnExitState(oldState);
            OnEnterState(newState);
            RaiseCanLoginToServerChanged();
            _logger.Info("ConnectionStateMachine: finished moving {0} -> {1}", oldState.Name, newState.Name);
        }

        private void OnExitState(IConnectionState oldState)
        {
            _logger.Info("ConnectionStateMachine: exiting state {0}", oldState.Name);
            oldState.Transition.MovedToState -= OnMovedToState;
            oldState.CanLoginToServerChanged -= OnCurrentStateCanLoginToServerChanged;
            oldState.Exit();
        }
        
        private void OnEnterState(IConnectionState newState)
        {
            _logger.Info("ConnectionStateMachine: entering state {0}", newState.Name);
            // _state is assigned and the handlers are attached before Initialize and Enter. A
            // state that moves on during Enter is therefore already current, and its move is
            // heard.
            _state = newState;
            var transition = _transitionsFactory.Create();
            transition.MovedToState += OnMovedToState;
            newState.CanLoginToServerChanged += OnCurrentStateCanLoginToServerChanged;
            newState.Initialize(_stateContext, transition);
            newState.Enter();
        }

        private void OnCurrentStateCanLoginToServerChanged()
        {
            RaiseCanLoginToServerChanged();
        }

        private void RaiseCanLoginToServerChanged()
        {
            CanLoginToServerChanged.Raise();
        }

        public void Dispose()
        {
            // Leaves the current state so that it drops its own subscriptions; no new state is
            // entered.
            OnExitState(_state);
        }
    }
}
