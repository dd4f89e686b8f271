/*
 * Waits for the trading connection to authenticate the current user. EnterState creates a fresh
 * cancellation token and subscribes to the connection's authenticated, failed and disconnected
 * events and to the shared timer. It then starts the timer and sends the credentials with the
 * product id. Whichever of those outcomes or the timer's tick comes first picks the next state.
 * ExitState cancels the request and removes every subscription, so later events from this attempt
 * no longer reach these handlers.
 */
namespace Common.Infrastructure.Connection.Managers.ServerStateMachine.States
{
	using Common.Domain.Connection;
	using Common.Domain.Connection.Diagnostic;
	using Common.Domain.Parameters;
	using Common.Infrastructure.Connection.Connections;
	using Core.Container.Attributes;
	using Core.Framework.Extension.Cancellation;
	using Core.Framework.Extension.Threading.Timers;
	using Core.Framework.Extension.Application.Instrumentation.Log;

	[Export(InstanceKind.PerDependency, typeof(ITradingConnectionAuthenticatingState))]
	public class TradingConnectionAuthenticatingState : ServerConnectionStateBase, ITradingConnectionAuthenticatingState
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TradingConnectionAuthenticatingState));

		private readonly IConnectionDiagnosticEvents _connectionDiagnosticEvents;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly IServerParametersService _serverParametersService;

		/// <summary>
		/// Kept so ExitState unsubscribes from the same connection it subscribed to. It is
		/// null-checked there in case the state is exited without having been entered.
		/// </summary>
		private ITradingConnection _tradingConnection;
		private IPrivateCancellationToken _privateCancellationToken;

		public TradingConnectionAuthenticatingState(
			IServerParametersService serverParametersService,
			IConnectionDiagnosticEvents connectionDiagnosticEvents,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_serverParametersService = serverParametersService;
			_connectionDiagnosticEvents = connectionDiagnosticEvents;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		public override ConnectionState ConnectionState => ConnectionState.Disconnected;

		public override string Name => nameof(TradingConnectionAuthenticatingState);

		public override void EnterState()
		{
			_privateCancellationToken = _privateCancellationTokenFactory.Create();
			_tradingConnection = Context.TradingConnection;
			_connectionDiagnosticEvents.Raise(DiagnosticEvent.BeginConnectingToCServerProxy);
			_tradingConnection.Authenticated += OnTradingConnectionAuthenticated;
			_tradingConnection.Disconnected += OnTradingConnectionDisconnected;
			_tradingConnection.AuthenticateFailed += OnTradingConnectionAuthenticateFailed;
			Context.TimeoutTimer.Tick += OnTimeoutElapsed;
			// The handlers and the timer are set up before the request is sent, so an outcome
			// raised during the Authenticate call itself is still handled.
			Context.TimeoutTimer.Start();
			_logger.Info("{0}: Connecting timeout timer has been started.", Name);
			_tradingConnection.Authenticate(Context.CurrentUser, _serverParametersService.ProductId, _privateCancellationToken.PublicToken);
		}

		public override void ExitState()
		{
			// Cancels the token passed to Authenticate, ending an attempt still in progress
			// however the state is left. The timer is not stopped here; each state the shown
			// transitions move to next stops it on entry.
			_privateCancellationToken?.TryCancel();
			_connectionDiagnosticEvents.Raise(DiagnosticEvent.EndConnectingToCServerProxy);
			Context.TimeoutTimer.Tick -= OnTimeoutElapsed;
			if (_tradingConnection != null)
			{
				_tradingConnection.Authenticated -= OnTradingConnectionAuthenticated;
				_tradingConnection.AuthenticateFailed -= OnTradingConnectionAuthenticateFailed;
				_tradingConnection.Disconnected -= OnTradingConnectionDisconnected;
			}
		}

		public override void Disconnect(DisconnectReason reason)
		{
			Transition.MoveToDisconnectedState(DisconnectReason.PublicClientRequest);
		}

		public override void Authenticate()
		{
			_logger.Info("{0}: Authenticate", Name);
			Transition.MoveToReconnectingState();
		}

		private void OnTimeoutElapsed()
		{
			_logger.Info("{0}: Connecting timeout elapsed. Go to disconnected state and raise need reconnection event.", Name);
			// The move comes first, so the Tick handler is removed and the timer stopped before
			// the event is raised. Handlers then see a Disconnected machine and can call
			// Authenticate again.
			Transition.MoveToDisconnectedState(DisconnectReason.NoInternetConnection);
			Context.RaiseAuthenticationTimeoutNeedReconnection();
		}

		private void OnTradingConnectionDisconnected(DisconnectReason disconnectReason)
		{
			_logger.Info("{0}: OnTradingConnectionDisconnected, disconnectReason: {1}", Name, disconnectReason);
			Transition.MoveToDisconnectedState(disconnectReason);
		}

		private void OnTradingConnectionAuthenticateFailed(AuthenticationError authenticationError)
		{
			_logger.Info("{0}: OnTradingConnectionAuthenticateFailed, authenticationError: {1}", Name, authenticationError);
			// Raised before the move, so ConnectFailed handlers run while this state is still
			// current; the move then closes the connection as a client request.
			Context.RaiseConnectFailed(authenticationError);
			Transition.MoveToDisconnectedState(DisconnectReason.PublicClientRequest);
		}

		private void OnTradingConnectionAuthenticated()
		{
			Transition.MoveToTradingConnectionAuthenticatedState();
		}
	}
}
