/*
 * Sends an HTTP activity ping every 30 seconds, but only while three things hold: the build
 * reports IsElronexBroker, the application is in the foreground, and the main connection is ready.
 * Foreground activation and readiness changes both try to create the timer, and a drop in
 * readiness stops and disposes it. Each tick builds the ping URL from the broker's URL format, the
 * logged-in user's email, the simplified broker name and the Mobile parameter. Dispose releases
 * the timer and both subscriptions.
 */
using System;
using System.Threading.Tasks;
using Common.Connection.Http;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Infrastructure.Connection {
	public class ElronexActivityPingService : IElronexActivityPingService, IDisposable {
		public const string MobileParameter = "Mobile";

		public static readonly TimeSpan ActivityPingInterval = 30.Seconds();

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ElronexActivityPingService));

		private readonly IActiveStateMainThreadTimerFactory _timerFactory;
		private readonly IForegroundApplicationState _foregroundApplicationState;
		private readonly IElronexBuildConfiguration _elronexBuildConfiguration;
		private readonly IHttpGetRequestService _httpGetRequestService;
		private readonly ICIdMainConnectionStatusProvider _mainConnectionStatusProvider;
		private readonly IServerParametersService _serverParametersService;

		private IActiveStateMainThreadTimer _timer;

		public ElronexActivityPingService(
			IActiveStateMainThreadTimerFactory timerFactory,
			IForegroundApplicationState foregroundApplicationState,
			IElronexBuildConfiguration elronexBuildConfiguration,
			IHttpGetRequestService httpGetRequestService,
			ICIdMainConnectionStatusProvider mainConnectionStatusProvider,
			IServerParametersService serverParametersService)
		{
			_timerFactory = timerFactory;
			_elronexBuildConfiguration = elronexBuildConfiguration;
			_foregroundApplicationState = foregroundApplicationState;
			_httpGetRequestService = httpGetRequestService;
			_mainConnectionStatusProvider = mainConnectionStatusProvider;
			_serverParametersService = serverParametersService;

			// Only activation is handled. Going to the background leaves the timer running, so
			// each tick checks IsActive itself and skips the ping while inactive.
			_foregroundApplicationState.Activated += CreateAndStartTimerIfNeeded;

			_mainConnectionStatusProvider.IsReadyChanged += MainConnectionStatusProviderOnIsReadyChanged;
			
			CreateAndStartTimerIfNeeded();
		}

		private void MainConnectionStatusProviderOnIsReadyChanged() {
			if (_mainConnectionStatusProvider.IsReady) {
				CreateAndStartTimerIfNeeded();
				return;
			}

			StopAndDisposeTimerIfNeeded();
		}

		private void CreateAndStartTimerIfNeeded() {
            // The null check stops repeated activation or readiness events from creating a second
            // timer. A failed condition only returns, so a timer that is already running is never
            // stopped here.
            if (_timer != null || !_elronexBuildConfiguration.IsElronexBroker || !_foregroundApplicationState.IsActive || !_mainConnectionStatusProvider.IsReady) {
                return;
            }

            _timer = _timerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
            _timer.Interval = ActivityPingInterval;
            _timer.Tick += TimerOnTick;
            _timer.Start();
        }

		/// <summary>
		/// The handler is async void, so an exception not caught inside it would not reach any
		/// caller through a task. Building the URL sits inside the try as well, so a formatting
		/// error or a missing user is logged the same way as a failed request.
		/// </summary>
		private async void TimerOnTick() {
			if (!_foregroundApplicationState.IsActive) {
				return;
			}

			try {
				await _httpGetRequestService.Execute(string.Format(
					_elronexBuildConfiguration.ElronexBrokerInfo.UserActivityPingUrl, 
					_mainConnectionStatusProvider.LoggedInUser.Email,
					_serverParametersService.ImmutableSimplifiedBrokerName,
					MobileParameter
				), TaskScheduler.Current);
			} catch (Exception exception) {
				_logger.Warn("HTTP Activity Ping Get Request Failed", exception);
			}
		}

		private void StopAndDisposeTimerIfNeeded() {
			if (_timer == null) {
				return;
			}

			// After the field is cleared, the next readiness or activation event can build a fresh
			// timer through CreateAndStartTimerIfNeeded.
			_timer.Tick -= TimerOnTick;
			_timer.Stop();
			_timer.Dispose();
			_timer = null;
		}

		public void Dispose() {
			StopAndDisposeTimerIfNeeded();

			_foregroundApplicationState.Activated -= CreateAndStartTimerIfNeeded;
			_mainConnectionStatusProvider.IsReadyChanged -= MainConnectionStatusProviderOnIsReadyChanged;
		}
	}
}
