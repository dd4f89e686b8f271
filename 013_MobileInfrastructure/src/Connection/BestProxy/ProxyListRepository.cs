/*
 * Keeps the proxy list in the cloud parameters memento current and starts latency measurement
 * after each download. On construction the stored list is replaced by the built-in configuration
 * when it is empty or older. Hourly downloads begin as soon as the app is in the foreground,
 * either at once or at the first activation. Each download waits for network connectivity, saves
 * the new configuration, raises NewProxyListDownloaded, then runs the latency measurement
 * strategy, waiting 15 s beforehand only on the first download. Download results are handed to the
 * main thread through the dispatcher.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Timers;
using Common.Infrastructure.Connection.Connections.BestProxy;
using Common.Infrastructure.Connection.Connections.BestProxy.Iterator;
using Common.Infrastructure.Connection.Connections.BestProxy.Measure;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Time;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Services;
using Common.Domain.Parameters;

namespace Mobile.Infrastructure.Connection.BestProxy
{
	[Export(InstanceKind.Single, typeof(IProxyListRepository))]
	public class ProxyListRepository : IProxyListRepository
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ProxyListRepository");

		/// <summary>
		/// Interval of the repeating download timer.
		/// </summary>
		public static readonly TimeSpan ProxyListRequestInterval = NumberToTimeSpanExtensions.Hour(1);

		/// <summary>
		/// Applied only to the first download after periodic requests begin; timer-driven downloads
		/// measure immediately.
		/// </summary>
		public static readonly TimeSpan DelayBeforeMeasurement = NumberToTimeSpanExtensions.Seconds(15);

		private readonly ICloudParametersMementoWrapper _mementoWrapper;

		private readonly IServerParametersService _serverParametersService;

        private readonly IProxyListDownloader _proxyListDownloader;

		private readonly ILatencyMeasurementStrategy _latencyMeasurementStrategy;

		private readonly IStopwatch _stopwatch;

        private readonly IBestProxySequenceFactory _proxySequenceFactory;

        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        private readonly IForegroundApplicationState _foregroundApplicationState;

        private readonly IActiveStateMainThreadTimerFactory _activeStateMainThreadTimerFactory;

        private readonly INetworkStateBecomesConnectedProvider _networkStateBecomesConnectedProvider;

        private readonly IDelayService _delayService;

        /// <summary>
        /// Stays null until the app is first in the foreground; Dispose checks for that.
        /// </summary>
        private IActiveStateMainThreadTimer _requestsTimer;

        public ProxyInfo[] AllProxies
        {
            get { return _mementoWrapper.ProxyConfiguration.ProxyInfos; }
        }

        public event Action NewProxyListDownloaded;

        public ProxyListRepository(ICloudParametersMementoWrapper mementoWrapper,
            IServerParametersService serverParametersService,
            IProxyListDownloader proxyListDownloader,
			ILatencyMeasurementStrategy latencyMeasurementStrategy,
            IStopwatchFactory stopwatchFactory,
            IBestProxySequenceFactory proxySequenceFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IForegroundApplicationState foregroundApplicationState,
            IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
            INetworkStateBecomesConnectedProvider networkStateBecomesConnectedProvider,
            IDelayService delayService)
        {
            _mementoWrapper = mementoWrapper;
            _serverParametersService = serverParametersService;
            _proxyListDownloader = proxyListDownloader;

            _latencyMeasurementStrategy = latencyMeasurementStrategy;

            _proxySequenceFactory = proxySequenceFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _foregroundApplicationState = foregroundApplicationState;
            _activeStateMainThreadTimerFactory = activeStateMainThreadTimerFactory;
            _networkStateBecomesConnectedProvider = networkStateBecomesConnectedProvider;
            _delayService = delayService;

            _stopwatch = stopwatchFactory.Create();

            // When inactive, the handler waits for activation and unsubscribes itself, so periodic
            // requests are set up only once.
            if (_foregroundApplicationState.IsActive)
            {
                BeginPeriodicallyRequestProxyListAsync();
            }
            else
            {
                _foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;
            }

            RestoreHostList();
        }

        public IEnumerable<ProxyInfo> CreateBestProxySequence()
        {
            return _proxySequenceFactory.Create(_mementoWrapper.ProxyConfiguration.ProxyInfos);
        }

        private void BeginPeriodicallyRequestProxyListAsync()
        {
            // The first request starts right away, with the measurement delay; later ones come
            // from the timer ticks.
            BeginRequestProxyListAsync(needsDelayBeforeMeasure: true);

            _requestsTimer = _activeStateMainThreadTimerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
			_requestsTimer.Interval = ProxyListRequestInterval;
            _requestsTimer.Start();

            _requestsTimer.Tick += OnTimerTick;
        }

        private void OnTimerTick()
        {
            BeginRequestProxyListAsync(needsDelayBeforeMeasure: false);
        }

        private void OnForegroundApplicationStateActivated()
        {
            _foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
            BeginPeriodicallyRequestProxyListAsync();
        }

        /// <summary>
        /// The stopwatch restarts here, so its elapsed time covers the network wait, download,
        /// delay and measurement.
        /// </summary>
        private async void BeginRequestProxyListAsync(bool needsDelayBeforeMeasure)
        {
            _stopwatch.Restart();
            _logger.Info("Request proxy list ");

			// No download is attempted until the network reports itself connected.
			await _networkStateBecomesConnectedProvider.BecomesConnected;

	        // A cancellation is dropped without logging or stopping the stopwatch; any other
	        // failure is logged on the main thread.
	        try
	        {
		        var proxyConfigurationWithFixInfo = await _proxyListDownloader.GetProxyListAsync();

		        // Saving, raising the event and starting measurement all run on the main thread.
		        await _mainThreadDispatcher.ExecuteAsync(() => OnDownloadingProxyListCompleted(proxyConfigurationWithFixInfo, needsDelayBeforeMeasure));
            }
            catch (OperationCanceledException)
	        {

	        }
			catch (Exception exception)
            {
                await _mainThreadDispatcher.ExecuteAsync(() => OnDownloadingProxyListFailed(exception));
            }
        }

        private void RestoreHostList()
        {
            if (!CurrentProxiesAreObsolete())
            {
                return;
            }

            _mementoWrapper.SaveNewConfiguration(_serverParametersService.BuiltInProxyConfiguration);
        }

        private bool CurrentProxiesAreObsolete()
        {
            var proxyConfigurationWithFixInfo = _mementoWrapper.ProxyConfiguration;
            // Obsolete means empty, or generated earlier than the built-in configuration. Example:
            // a stored list older than the built-in one is replaced at startup.
            return proxyConfigurationWithFixInfo.ProxyInfos.Length == 0 ||
                   (proxyConfigurationWithFixInfo.GenerationTime < _serverParametersService.BuiltInProxyConfiguration.GenerationTime);
        }

        private async void OnDownloadingProxyListCompleted(ProxyConfigurationWithFixInfo proxyConfigurationWithFixInfo, bool needsDelay)
        {
            _logger.Info("Proxy list is downloaded");
            _mementoWrapper.SaveNewConfiguration(proxyConfigurationWithFixInfo);
            // Subscribers are notified before the delay and the measurement run.
            NewProxyListDownloaded.Raise();

			if (needsDelay)
			{
				 await _delayService.Delay(DelayBeforeMeasurement);
			}

            _logger.Info("Start MeasureLatencyToProxies");
            // LogOnSuccess logs the time elapsed since the request began.
            _latencyMeasurementStrategy.MeasureLatencyToProxies().OnCompleted(LogOnSuccess);
        }

        private void LogOnSuccess(Common.Domain.Promises.PromiseResult result)
        {
            if (result.Succeed) 
                _logger.Info($"MeasureLatencyToProxies elapsed: {_stopwatch.Elapsed.TotalMilliseconds} ms");
        }

        private void OnDownloadingProxyListFailed(Exception exception)
        {
            _logger.Warn(exception.GetBaseException(), "Exception happened while obtaining proxy list");
            // Stopping the stopwatch on failure freezes the elapsed time of the failed request.
            _stopwatch.Stop();
        }

        /// <summary>
        /// Removes the activation handler and the timer tick handler so neither runs after
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            _foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;

            if (_requestsTimer != null)
            {
                _requestsTimer.Tick -= OnTimerTick;
            }
        }
	}
}
