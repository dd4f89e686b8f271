/*
 * Drives the server connection through its states on the main thread. Callers use Disconnect and
 * Authenticate, which update the current user on the shared context and delegate to the current
 * state. States request moves through the transition object, and its MovedToState event lands in
 * OnMovedToState. That handler exits the old state, installs, initializes and enters the new one,
 * and raises Disconnected or Authenticated only when the coarse ConnectionState changes. Several
 * events are pass-throughs, so subscribers attach to the context's events directly.
 */
namespace Common.Infrastructure.Connection.Managers.ServerStateMachine
{
	using System;
	using Common.Domain.Account;
	using Common.Domain.Connection;
	using Common.Infrastructure.Connection.Managers.ServerStateMachine.States;
	using Core.Container.Attributes;
	using Core.Framework.Extension.Application.Instrumentation.Log;
	using Core.Framework.Extension.Extensions;
	using static Core.Framework.Extension.Extensions.ToStringExtensions;
	using Core.Framework.Extension.Threading.Asserts;

	[Export(InstanceKind.PerDependency, typeof(IServerConnectionStateMachine))]
	public class ServerConnectionStateMachine : IServerConnectionStateMachine
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ServerConnectionStateMachine));

		private readonly IServerConnectionStateContext _serverConnectionStateContext;
		private readonly IServerConnectionStateTransition _serverConnectionStateTransition;

		/// <summary>
		/// Always not null
		/// </summary>
		private IServerConnectionState _state;

		public ServerConnectionStateMachine(
			IServerConnectionStateContext serverConnectionStateContext,
			IServerConnectionStateTransition serverConnectionStateTransition)
		{
			ThreadAssert.IsMain();
			_serverConnectionStateTransition = serverConnectionStateTransition;
			_serverConnectionStateContext = serverConnectionStateContext;
			// The initial state is initialized but never entered, so its EnterState does not stop
			// the timer or disconnect the trading connection at construction.
			_state = new DisconnectedState(DisconnectReason.Unknown);
			_serverConnectionStateTransition.MovedToState += OnMovedToState;
			_state.Initialize(_serverConnectionStateContext, _serverConnectionStateTransition);
		}

		public event Action<DisconnectReason> Disconnected;

		public event Action Authenticated;

		public event Action<AuthenticationError> ConnectFailed
		{
			add { _serverConnectionStateContext.ConnectFailed += value; }
			remove { _serverConnectionStateContext.ConnectFailed -= value; }
		}

		public event Action AuthenticationTimeoutNeedReconnection
		{
			add { _serverConnectionStateContext.AuthenticationTimeoutNeedReconnection += value; }
			remove { _serverConnectionStateContext.AuthenticationTimeoutNeedReconnection -= value; }
		}

		public ConnectionState ConnectionState
		{
			get
			{
				ThreadAssert.IsMain();
				return _state.ConnectionState;
			}
		}

		public ITraderCredentials CurrentUser
		{
			get
			{
				ThreadAssert.IsMain();
				return _serverConnectionStateContext.CurrentUser;
			}
		}

		public event Action CurrentUserChanged
		{
			add { _serverConnectionStateContext.CurrentUserChanged += value; }
			remove { _serverConnectionStateContext.CurrentUserChanged -= value; }
		}

		public void Disconnect(DisconnectReason reason)
		{
			ThreadAssert.IsMain();
			_logger.Info($"Disconnect, reason: {reason}");
			_state.Disconnect(reason);
			_logger.Info("CurrentUser is set to null");
			// Cleared only after the state's Disconnect and any move it triggers have run; the
			// context setter then raises CurrentUserChanged if a user was set.
			_serverConnectionStateContext.CurrentUser = null;
		}

		public void Authenticate(ITraderCredentials user)
		{
			ThreadAssert.IsMain();
			_logger.Info("CurrentUser is set to " + user?.Login.ToStringOrNullValue());
			// Set before delegating, because the authenticating state reads Context.CurrentUser in
			// its EnterState to send the credentials.
			_serverConnectionStateContext.CurrentUser = user;
			_state.Authenticate();
		}

		private void OnMovedToState(IServerConnectionState newState)
		{
			ThreadAssert.IsMain();
			var oldState = _state;
			_logger.Info("ServerConnectionStateMachine: moving " + oldState.Name + " -> " + newState.Name);
			oldState.ExitState();
			// Assigned before EnterState because an EnterState may request another move. For
			// example, in Authenticated to Reconnecting, ReconnectingState.EnterState moves on to
			// the authenticating state, and that nested call must find Reconnecting as the state
			// to exit.
			_state = newState; //to get new states in EnterState
			newState.Initialize(_serverConnectionStateContext, _serverConnectionStateTransition);
			newState.EnterState();
			// This check runs after any nested moves have finished. In the Authenticated to
			// Reconnecting example, Disconnected differs from Authenticated, so the event is
			// raised. By then, though, _state is the authenticating state, which is not an
			// IDisconnectedState, so the reason reported is Unknown.
			if (newState.ConnectionState != oldState.ConnectionState)
			{
				StateMachineOnConnectionStateChanged();
			}
			_logger.Info("ServerConnectionStateMachine: moved " + oldState.Name + " -> " + newState.Name);
		}

		private void StateMachineOnConnectionStateChanged()
		{
			ConnectionState connectionState = _state.ConnectionState;
			switch (connectionState)
			{
				case ConnectionState.Disconnected:
					// Only DisconnectedState carries a reason; ReconnectingState and the
					// authenticating state also report Disconnected, so they fall back to Unknown.
					DisconnectReason disconnectReason =
						(_state as IDisconnectedState)?.DisconnectReason ??
						DisconnectReason.Unknown;
					Disconnected.Raise(disconnectReason);
					_logger.Info("ServerConnectionStateMachine: Disconnected raised");
					break;
				case ConnectionState.Authenticated:
					Authenticated.Raise();
					_logger.Info("ServerConnectionStateMachine: Authenticated raised");
					break;
			}
		}

		public void Dispose()
		{
			ThreadAssert.IsMain();
			_serverConnectionStateTransition.MovedToState -= OnMovedToState;
		}
	}
}
