/*
 * Base for the startup step that brings up background services once the main application is idle.
 * ScheduleInit queues Initialize on the main thread dispatcher under a startup performance
 * measurement, and then queues a low-priority job that logs the time spent on logging and stops
 * startup measuring. Initialize resolves general services, lazily loaded app features and
 * persistence monitors, several of them only when a build configuration flag enables them. It then
 * queues the KYC dialog manager as a separate dispatcher job. Subclasses may override Initialize
 * and use the protected Resolve method and BuildConfiguration.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.MaintenanceMode;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Connection.Managers;
using Common.Infrastructure.Instrumentation.Log;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.PluginSystem;
using Mobile.Domain.Application;
using Mobile.Domain.Connection.Reconnect;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Instrumentation;
using Mobile.Infrastructure.Blotter.Bootstrapper;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Connection.Managers;
using Mobile.Infrastructure.Connection.Troubleshooting;
using Mobile.Infrastructure.Copy.Bootstrapper;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Maintenance;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Network.Ping;
using Mobile.Infrastructure.PromptReview;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Application.Startup.Main.IdleState
{
	public abstract class MainApplicationIdleStateInitializer : IMainApplicationIdleStateInitializer
	{
		/// <summary>
		/// Protected so subclasses can check the same build flags for their own services.
		/// </summary>
		protected readonly IBuildConfiguration BuildConfiguration;

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainApplicationIdleStateInitializer));

		private readonly IComponentContext _componentContext;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		protected MainApplicationIdleStateInitializer(IBuildConfiguration buildConfiguration, 
			IMainThreadDispatcher mainThreadDispatcher, IComponentContext componentContext)
		{
			_componentContext = componentContext;
			_mainThreadDispatcher = mainThreadDispatcher;
			BuildConfiguration = buildConfiguration;
		}

		public void ScheduleInit()
		{
			_mainThreadDispatcher.ExecuteAsync(() =>
			{
				// The stop job is scheduled only after Initialize returns, and it runs at low
				// priority, so the services started above still fall inside the measuring window.
				StartupPerformanceService.Instance.Measure(Initialize);
				ScheduleStopMeasurements();
			});
		}

		protected virtual void Initialize()
		{
			InitializeServices();
			InitializeLazyAppsLoaders();
			InitializePersistenceRelatedMonitors();

			// The dialog manager is handed to the dispatcher as a separate job rather than
			// resolved inline, so its creation is not part of this measured call.
			_mainThreadDispatcher.ExecuteAsync(() => Resolve<IKycDialogManager>());
		}

		private void InitializeServices()
		{
			Resolve<INetworkStateProvider>();
			// This service is both resolved and explicitly initialized; most other lines here rely
			// on construction alone.
			Resolve<Common.Domain.Connection.IDelayedServerCommunicator>().Initialize();
			Resolve<IPositionRecalculationService>();
			Resolve<ThreadsStateDaemon>();
			// The task is not awaited; IgnoreResult drops it, so this method does not wait for
			// that initialization.
			Resolve<IStartupPerformanceNotificationService>().InitializeAsync().IgnoreResult();
			Resolve<IFibonacciLevelsObserver>();
			// The task returned by LoadAsync is not awaited, so Initialize does not wait for
			// indicators to load.
			Resolve<IIndicatorRegistry>().LoadAsync();
			Resolve<IOnTradingAccountDisableDisconnectionService>();
			Resolve<IShowCreateAccountPageIfNoTradingAccountsService>();
			Resolve<IStartupPerformanceLogService>().Initialize();
			Resolve<ISocketHealthyCheckDaemon>();
			Resolve<ILanguageSwitchHandler>();
			Resolve<IKnownServersPingMonitor>();
			Resolve<MobileThreadDispatcherBackgroundActivityMonitor>();
			InitializeMaintenanceMode();

			if (BuildConfiguration.IsElronexBroker)
			{
				Resolve<IElronexActivityPingService>();
			}

			if (BuildConfiguration.ShowPromptReview)
			{
				Resolve<IPromptReviewDaemon>();
			}
		}

		private void InitializeMaintenanceMode()
		{
			Resolve<IMaintenanceModeInfoService>();
			Resolve<IMaintenanceReconnectionService>();

			// The maintenance info and reconnection services are always created; only the
			// automatic navigation service depends on this flag.
			if (BuildConfiguration.MaintenanceModeEnabled)
			{
				Resolve<IMaintenanceNavigationAutoStartupService>();
			}
		}

		private void InitializePersistenceRelatedMonitors()
		{
			Resolve<PersistenceAutomaticSaveService>();
			Resolve<Application.States.IPersistenceServiceSaveOnAppDeactivatedMonitor>();
		}

		private void InitializeLazyAppsLoaders()
		{
			Resolve<ICurrentAppAutomaticInitializationService>().InitializeCurrentAppIfNeeded();
			Resolve<ICopyFeatureLazyLoader>();

			if (BuildConfiguration.BlotterConfiguration.IsEnabled)
			{
				Resolve<IBlotterLazyFeatureLoader>();
			}
		}

		private void ScheduleStopMeasurements()
		{
			var mainThreadDispatcher = Resolve<IMainThreadDispatcher>();
			mainThreadDispatcher.ExecuteAsync(() =>
			{
				_logger.Info("Time spent on logging during start: {0}", Resolve<ILogServiceProvider>().GetLogService().GetTimeSpentOnProcessingLogMessages().ToString());

				// Both the scoped container and the root resolver's container are detached from
				// activation measuring, so container resolutions after this point are no longer
				// timed.
				ContainerPerformanceService.DetachMeasurementFromContainerActivations(Resolve<IContainer>());
				ContainerPerformanceService.DetachMeasurementFromContainerActivations(RootResolver.Instance.Resolve<IContainer>());
				StartupPerformanceService.Instance.StopActivated();

				StartupPerformanceService.Instance.StopToCollectMeasuring();
			}, DispatcherPriority.Low, PublicCancellationToken.None);
		}

		/// <summary>
		/// Resolves through the injected component context, so subclasses get the same scope as the
		/// base class.
		/// </summary>
		protected T Resolve<T>()
		{
			return _componentContext.Resolve<T>();
		}
	}
}
