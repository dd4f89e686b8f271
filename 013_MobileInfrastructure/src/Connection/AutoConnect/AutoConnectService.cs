/*
 * Re-establishes the CId and server connections after they drop. It listens for CId connection
 * lost, server authentication failed and server disconnected events. For recoverable cases it
 * schedules a reconnect timer whose tick calls ConnectInternal, which logs in to CId with the
 * persisted tokens. At most one timer exists at a time, because every scheduling stops the
 * previous one. Pause hands out tokens. While any token is undisposed, the event handlers skip
 * scheduling, and disposing the last token schedules a reconnect after one second.
 */
using System;
using System.Threading.Tasks;
using Common.Connection.Connection;
using Common.Domain.Application;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Timers;
using Common.Infrastructure.Server.Connection.CId;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Mobile.ViewModels.Connection.AutoConnect;
using static Common.Domain.Connection.DisconnectReason;

namespace Mobile.Infrastructure.Connection.AutoConnect
{
	[Export(InstanceKind.Single, typeof(IAutoConnectService))]
	public class AutoConnectService : IAutoConnectService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AutoConnectService");

		/// <summary>
		/// Used only when resuming after a pause. All other retries take their delay from the
		/// reconnection delay provider.
		/// </summary>
		private readonly TimeSpan _defaultReconnectionDelay = 1.Second();

		/// <summary>
		/// Counts outstanding pause tokens; disposing the last one raises LastTokenDisposed, which
		/// calls OnResume.
		/// </summary>
		private readonly DisposableTokensCounter _pauseTokensCounter = new DisposableTokensCounter();

		// Dependencies

		private readonly IActiveStateMainThreadTimerFactory _activeStateMainThreadTimerFactory;

		private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;

		private readonly IConnectionManager _connectionManager;

		private readonly IReconnectionDelayProvider _reconnectionDelayProvider;

		private readonly ISuspendReconnectionProvider _suspendReconnectionProvider;

		/// <summary>
		/// The last reason reported by the server Disconnected event. It is reset to null after a
		/// successful login and lets a failed login give up after a manual disconnect.
		/// </summary>
		private DisconnectReason? _latestServerDisconnectReason;

		/// <summary>
		/// Kept after the login finishes, so LoginInProgress can tell an in-flight login from a
		/// finished one and block a second, overlapping login.
		/// </summary>
		private Task<CIdTokenAuthenticationResult> _loginToCIdTask;

		/// <summary>
		/// Non-null only while a reconnect is scheduled.
		/// </summary>
		private IActiveStateMainThreadTimer _reconnectTimer;

		/// <summary>
		/// Dependencies must be resolved in time, because some event can occur during there initialization, such Disconnect.
		/// </summary>
		public AutoConnectService(ISuspendReconnectionProvider suspendReconnectionProvider,
		                          IConnectionManager connectionManager,
		                          IReconnectionDelayProvider reconnectionDelayProvider,
		                          IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
		                          ICIdLoginPersistenceManager cIdLoginPersistenceManager)
		{
			_suspendReconnectionProvider = suspendReconnectionProvider;
			_connectionManager = connectionManager;
			_reconnectionDelayProvider = reconnectionDelayProvider;
			_activeStateMainThreadTimerFactory = activeStateMainThreadTimerFactory;
			_cIdLoginPersistenceManager = cIdLoginPersistenceManager;

			_connectionManager.CId.ConnectionLost += OnCidConnectionLost;
			_connectionManager.Server.AuthenticateFailed += OnServerAuthenticateFailed;
			_connectionManager.Server.Disconnected += OnServerDisconnected;

			_pauseTokensCounter.LastTokenDisposed += OnResume;

			_logger.Info("started");
		}

		private bool IsPaused => _pauseTokensCounter.HasUndisposedTokens;

		private CIdMainConnectionState CIdConnectionState => _connectionManager.CId.Status.Value.State;

		private ConnectionState ServerConnectionState => _connectionManager.Server.State;

		private bool IsCIdDisconnected => CIdConnectionState == CIdMainConnectionState.Disconnected;

		private bool IsServerDisconnected => ServerConnectionState == ConnectionState.Disconnected;

		private bool IsCIdConnectionReady => CIdConnectionState == CIdMainConnectionState.Authenticated;

		private bool IsCIdDisconnectedManually => _connectionManager.CId.Status.Value.IsDisconnectedManually;

		/// <summary>
		/// True only when the server is currently disconnected and the last recorded reason was
		/// Manually.
		/// </summary>
		private bool IsServerDisconnectedManually => IsServerDisconnected && _latestServerDisconnectReason == Manually;

		private bool LoginInProgress => _loginToCIdTask != null && !_loginToCIdTask.IsCompleted;

		/// <summary>
		/// The cast requires the server connection to implement
		/// ICurrentFrontendCredentialsProvider. The value is null when there is no current user,
		/// and the handlers then skip reconnecting.
		/// </summary>
		private long? ServerCurrentUser => ((ICurrentFrontendCredentialsProvider)_connectionManager.Server).CurrentUser?.Login;

		public void Connect()
		{
			// Cancels any scheduled reconnect, so an explicit connect is not followed by a
			// duplicate timer tick.
			StopAndDisposeReconnectTimer();

			ConnectInternal();
		}

		public IDisposable Pause()
		{
			// Pausing again is only logged. It still creates another token, so resuming requires
			// every token to be disposed.
			if (IsPaused)
			{
				_logger.Info("Is already paused");
			}

			_logger.Info("Pause AutoConnectService");

			StopAndDisposeReconnectTimer();

			return _pauseTokensCounter.CreateToken();
		}

		public event Action<Error> LoginFailed;

		private void ConnectInternal([System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
		{
			// Without persisted tokens nothing is attempted and nothing is rescheduled, so the
			// retry chain ends here.
			if (!_cIdLoginPersistenceManager.TryGetAuthTokens(out var authToken, out var reconnectToken))
			{
				_logger.Info($"{callerName}. {nameof(CIdConnectionState)}: {CIdConnectionState}, {nameof(ServerConnectionState)}: {ServerConnectionState}, Can login: false");

				return;
			}

			_logger.Info($"{callerName}. {nameof(CIdConnectionState)}: {CIdConnectionState}, {nameof(ServerConnectionState)}: {ServerConnectionState}, Can login: true");

			// A login runs when either connection is disconnected; for example, an authenticated
			// CId with a disconnected server still logs in. It returns early only when neither is
			// disconnected.
			if (!IsCIdDisconnected && !IsServerDisconnected)
			{
				return;
			}

			if (LoginInProgress)
			{
				_logger.Info("Login in progress");
				return;
			}

			LoginToCId(callerName, authToken, reconnectToken);
		}

		private void OnResume()
		{
			_logger.Info("OnResume AutoConnectService");

			if (IsCIdDisconnected)
			{
				ScheduleReconnect(_defaultReconnectionDelay, nameof(OnResume));

				return;
			}
			_logger.Info($"{nameof(OnResume)}: schedule reconnect rejected. Details: {nameof(CIdConnectionState)}: {CIdConnectionState}");
		}

		private async void LoginToCId(string callerName, string authToken, string reconnectToken)
		{
			// The task is stored before awaiting, so ConnectInternal calls made while this login
			// runs see LoginInProgress and return.
			_loginToCIdTask = _connectionManager.LoginToCId(authToken, reconnectToken).AsTaskWithoutException();

			var result = await _loginToCIdTask;

			if (result.Succeed)
			{
				_latestServerDisconnectReason = null;

				_logger.Info(callerName + " connected successfully");
			}
			else
			{
				_logger.Info($"{callerName} connection failed. {result.Error}");

				// After a manual server disconnect the chain stops: no timer is scheduled and
				// LoginFailed is not raised.
				if (IsServerDisconnectedManually)
				{
					_logger.Info($"{nameof(LoginToCId)}: schedule reconnect rejected. Details: {nameof(IsServerDisconnectedManually)}: {IsServerDisconnectedManually}");

					return;
				}

				// The retry is scheduled before LoginFailed is raised, so a handler that calls
				// Connect cancels this timer and connects at once.
				ScheduleReconnect(_reconnectionDelayProvider.GetDelayBetweenAttempts(), nameof(LoginToCId));

				LoginFailed.Raise(result.Error);
			}
		}

		private void ScheduleReconnect(TimeSpan nextDelay, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
		{
			StopAndDisposeReconnectTimer();

			_logger.Info($"{callerName} successfully scheduled the reconnection timer with Interval = {nextDelay.TotalMilliseconds} milliseconds");

			// The timer starts immediately. Its tick handler stops and disposes it, so each
			// schedule produces at most one attempt.
			_reconnectTimer =
				_activeStateMainThreadTimerFactory.CreateActiveStateMainThreadTimer(OnReconnectTimerTick,
				                                                                    nextDelay,
				                                                                    started: true,
				                                                                    scheduleMode: ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
		}

		private void OnCidConnectionLost()
		{
			// Nothing is scheduled if CId was disconnected manually, is already authenticated
			// again, or the service is paused.
			if (IsCIdDisconnectedManually || IsCIdConnectionReady || IsPaused)
			{
				_logger.Info($"OnCidConnectionLost: schedule reconnect rejected. Details: " +
				             $"IsDisconnectedManually: {IsCIdDisconnectedManually}, " +
				             $"{nameof(IsPaused)}: {IsPaused}, " +
				             $"{nameof(CIdConnectionState)}: {CIdConnectionState}");

				return;
			}

			ScheduleReconnect(_reconnectionDelayProvider.GetDelayBetweenAttempts(), nameof(OnCidConnectionLost));
		}

		private void OnServerDisconnected(DisconnectReason disconnectReason)
		{
			// The reason is recorded before the check, so a login that finishes later sees it
			// through IsServerDisconnectedManually.
			_latestServerDisconnectReason = disconnectReason;

			// A retry needs all four conditions: the disconnect was not manual, the service is not
			// paused, a current user exists, and the server is not authenticated.
			if (_latestServerDisconnectReason != Manually && !IsPaused && ServerCurrentUser != null && ServerConnectionState != ConnectionState.Authenticated)
			{
				DisconnectFromCIdIfNeeded();

				ScheduleReconnect(_reconnectionDelayProvider.GetDelayBetweenAttempts(), nameof(OnServerDisconnected));

				return;
			}

			_logger.Info($"{nameof(OnServerDisconnected)}: schedule reconnect rejected. Details: " +
			             $"{nameof(_latestServerDisconnectReason)}: {_latestServerDisconnectReason}, " +
			             $"{nameof(IsPaused)}: {IsPaused}, " +
			             $"Can login: {_cIdLoginPersistenceManager.TryGetAuthTokens(out _, out _)}, " +
			             "ServerCurrentUser: " + ServerCurrentUser.ToStringOrNullValue() + ", " +
			             $"{nameof(ServerConnectionState)}: {ServerConnectionState}");
		}

		private void OnServerAuthenticateFailed(ConnectionFailedResult result)
		{
			// Any other ConnectionFailedResult value falls through the switch without a log or a
			// retry.
			switch (result)
			{
				case ConnectionFailedResult.AuthenticationFailed:
				case ConnectionFailedResult.ConnectionFailed:
				case ConnectionFailedResult.InternalError:
				case ConnectionFailedResult.Unknown:
					// If reconnection is paused, we should not handle any disconnects, use any timers.
					// Also can't reconnect, if there is no current user.
					if (!IsPaused && ServerCurrentUser != null)
					{
						DisconnectFromCIdIfNeeded();

						ScheduleReconnect(_reconnectionDelayProvider.GetDelayBetweenAttempts(), nameof(OnServerAuthenticateFailed));

						break;
					}

					_logger.Info($"{nameof(OnServerAuthenticateFailed)}: schedule reconnect rejected. Details: " +
					             $"{nameof(IsPaused)}: {IsPaused}, " +
					             $"Can login: {_cIdLoginPersistenceManager.TryGetAuthTokens(out _, out _)}, " +
					             "ServerCurrentUser: " + ServerCurrentUser.ToStringOrNullValue());

					break;
			}
		}

		private void DisconnectFromCIdIfNeeded()
		{
			// Only an authenticated CId connection is torn down; in any other state nothing is
			// done.
			if (!IsCIdConnectionReady)
			{
				return;
			}

			_logger.Info("Disconnect from CId");

			// The reason is Timeout, not Manually.
			_connectionManager.DisconnectFromCId(DisconnectReason.Timeout);
		}

		private void OnReconnectTimerTick()
		{
			_logger.Info("OnReconnectTimerTick Tick()");

			// The timer is disposed before anything else, so a suspended or rejected tick leaves
			// no timer behind.
			StopAndDisposeReconnectTimer();

			// A suspended tick is dropped without rescheduling. The next attempt needs an event, a
			// resume or an explicit Connect.
			if (_suspendReconnectionProvider.IsSuspended)
			{
				_logger.Info("OnReconnectTimerTick rejected. Connection was suspended.");

				return;
			}

			ConnectInternal(nameof(OnReconnectTimerTick));
		}

		private void StopAndDisposeReconnectTimer()
		{
			if (_reconnectTimer == null)
			{
				return;
			}

			_logger.Info("Cancel current reconnection");

			_reconnectTimer.Stop();
			_reconnectTimer.Dispose();
			_reconnectTimer = null;
		}

		public void Dispose()
		{
			// Removes the handlers added in the constructor and then cancels any scheduled
			// reconnect.
			_connectionManager.CId.ConnectionLost -= OnCidConnectionLost;
			_connectionManager.Server.AuthenticateFailed -= OnServerAuthenticateFailed;
			_connectionManager.Server.Disconnected -= OnServerDisconnected;

			_pauseTokensCounter.LastTokenDisposed -= OnResume;

			StopAndDisposeReconnectTimer();
		}
	}
}
