/*
 * Holds the state that every server connection state shares: the trading connection, the current
 * user and one timeout timer. States reach it through Initialize. They raise its ConnectFailed and
 * timeout events through the Raise methods, because events can only be invoked from the class that
 * declares them. The trading connection's Disconnected event is forwarded as
 * AnyConnectionDisconnected to whichever state is subscribed at the time.
 */
namespace Common.Infrastructure.Connection.Managers.ServerStateMachine
{
	using System;
	using Common.Domain.Account;
	using Common.Domain.Connection;
	using Common.Infrastructure.Connection.Connections;
	using Core.Container.Attributes;
	using Core.Framework.Extension.Extensions;
	using static Core.Framework.Extension.Extensions.ToStringExtensions;
	using Core.Framework.Extension.Threading.Asserts;
	using Core.Framework.Extension.Threading.Timers.PowerConsuming;
	using Core.Framework.Extension.Application.Instrumentation.Log;

	[Export(InstanceKind.Single, typeof(IServerConnectionStateContext))]
	public class ServerConnectionStateContext : IServerConnectionStateContext
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ServerConnectionStateContext));

		private ITraderCredentials _currentUser;

		/// <summary>
		/// Interval of the one shared timer; the authenticating state starts it, and a Tick after
		/// 30 seconds counts as an authentication timeout.
		/// </summary>
		private readonly TimeSpan _connectingTimeout = TimeSpan.FromSeconds(30);

		public ServerConnectionStateContext(
			IPowerConsumingMainThreadTimerFactory timerFactory,
			ITradingConnection tradingConnection)
		{
			TradingConnection = tradingConnection;
			TradingConnection.Disconnected += OnDisconnected;
			// The timer is created once and reused by every state, so each state adds and removes
			// its own Tick handler and none of them owns or disposes it.
			TimeoutTimer = timerFactory.Create();
			TimeoutTimer.Interval = _connectingTimeout;
		}

		public event Action<DisconnectReason> AnyConnectionDisconnected;

		public event Action<AuthenticationError> ConnectFailed;

		public event Action CurrentUserChanged;

		public event Action AuthenticationTimeoutNeedReconnection;

		public void Disconnect(DisconnectReason disconnectReason)
		{
			TradingConnection.Disconnect(disconnectReason);
		}

		public ITradingConnection TradingConnection { get; }
		
		public ITraderCredentials CurrentUser
		{
			get
			{
				ThreadAssert.IsMain();
				return _currentUser;
			}
			set
			{
				ThreadAssert.IsMain();
				// This is a reference comparison, since == on an interface type cannot be
				// overloaded; assigning the same instance again neither logs nor raises
				// CurrentUserChanged.
				if (_currentUser == value)
				{
					return;
				}
				_currentUser = value;
				_logger.Info("CurrentUser is set to " + value?.Login.ToStringOrNullValue());
				CurrentUserChanged.Raise();
			}
		}

		public IPowerConsumingMainThreadTimer TimeoutTimer { get; }

		public void RaiseConnectFailed(AuthenticationError authenticationError)
		{
			ConnectFailed.Raise(authenticationError);
		}

		public void RaiseAuthenticationTimeoutNeedReconnection()
		{
			AuthenticationTimeoutNeedReconnection.Raise();
		}

		private void OnDisconnected(DisconnectReason disconnectReason)
		{
			AnyConnectionDisconnected.Raise(disconnectReason);
		}

		/// <summary>
		/// Removes the constructor's handler so the trading connection stops holding a reference to
		/// this context.
		/// </summary>
		public void Dispose()
		{
			TimeoutTimer.Dispose();
			TradingConnection.Disconnected -= OnDisconnected;
		}
	}
}
