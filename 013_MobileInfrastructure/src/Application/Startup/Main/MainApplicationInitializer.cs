/*
 * Runs the second startup stage against the main container, starting services in a fixed order and
 * timing each step through StartupPerformanceService. BeginInitializeAsync starts the persistence
 * load, queues the analytics setup on the main thread at low priority, starts the services needed
 * before the static Resolver is set, and initializes Resolver with the main container. It then
 * starts the services needed before first navigation and calls the platform's
 * InvokeStartupHandler. Finally it marks services as initialized, queues the initialized signal on
 * the main thread and schedules idle-state initialization. Subclasses can extend both virtual
 * service stages and must supply the startup handler.
 */
using System;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.Persistence;
using Common.Infrastructure.Analytic.Monitors.Identification;
using Common.Infrastructure.Analytic.Monitors.Time;
using Common.Infrastructure.Analytic.Monitors.TradingAccount;
using Common.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Common.ViewModels.Localization;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.NotifyPropertyChanged;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.Threading;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.Infrastructure.Analytic.Monitors;
using Mobile.Infrastructure.Analytic.Monitors.CampaignData;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Lazy;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Persistence;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Threading.Monitoring;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    public abstract class MainApplicationInitializer : IMainApplicationInitializer
    {
        /// <summary>
        /// This is the main container that every Resolve&lt;T&gt; call uses, and it is also handed
        /// to the global Resolver and the debug state provider.
        /// </summary>
        private readonly IComponentContext _mainContainer;
        /// <summary>
        /// The postponed analytics step reads this to decide whether the analytic monitors are
        /// created at all.
        /// </summary>
        protected readonly IBuildConfiguration BuildConfiguration;
        protected static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(MainApplicationInitializer));

        /// <summary>
        /// Runs after Resolver is initialized and the pre-navigation services are started, and
        /// before ServicesInitializedStatus is marked.
        /// </summary>
        protected abstract void InvokeStartupHandler();

        protected MainApplicationInitializer(IBuildConfiguration buildConfiguration, IComponentContext mainContainer)
        {
            this.BuildConfiguration = buildConfiguration;
            this._mainContainer = mainContainer;
        }

        /// <summary>
        /// Runs synchronously on the calling thread. Only the persistence load, which is started
        /// without waiting, the queued analytics work and the initialized signal finish later.
        /// </summary>
        public void BeginInitializeAsync()
        {
            MeasuredInvoke(this.InitializePersistenceServiceAsync);
            // The queued action reads Resolver.Instance, which is only set two steps later, so it
            // depends on the dispatcher running it after InitializeResolver.
            this.InitializeAnalyticsPostponed();
            MeasuredInvoke(this.InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized);
            MeasuredInvoke(this.InitializeResolver);
            MeasuredInvoke(this.InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation);
            MeasuredInvoke(this.InvokeStartupHandler);
            // Marked only after the startup handler returns, and before the initialized signal and
            // idle-state scheduling are queued.
            ServicesInitializedStatus.MarkAsInitialized();
            // The signal is raised on the main thread dispatcher, and its task is not awaited
            // here.
            this.Resolve<IMainThreadDispatcher>().ExecuteAsync(() => this.Resolve<MainApplicationInitializedSignalService>().SetSystemInitialized()).IgnoreResult();
            this.Resolve<IMainApplicationIdleStateInitializer>().ScheduleInit();
        }

        private void InitializeResolver()
        {
            Resolver.Instance.Initialize(this._mainContainer);
        }

        /// <summary>
        /// The analytic service is always initialized. The monitors are resolved only when
        /// SegmentToken is non-empty, and only for their construction, because the resolved
        /// instances are discarded.
        /// </summary>
        private void InitializeAnalyticsPostponed()
        {
            this.Resolve<IMainThreadDispatcher>().ExecuteAsync(() =>
                                                               {
                                                                   using (Measure("InitializeAnalyticsPostponed"))
                                                                   {
                                                                       var analyticService = Resolver.Instance.Resolve<IAnalyticService>();

                                                                       analyticService.Initialize();

                                                                       // A null or empty SegmentToken ends the action here,
                                                                       // which leaves the analytic service initialized but
                                                                       // creates no monitors.
                                                                       if (this.BuildConfiguration.SegmentToken.IsNullOrEmpty())
                                                                       {
                                                                           return;
                                                                       }

                                                                       this.Resolve<IFirebaseDynamicLinkMonitor>();
                                                                       this.Resolve<IAnalyticIdentificationMonitor>();
                                                                       this.Resolve<IAnalyticServiceDeviceTokenSender>();
                                                                       this.Resolve<IFifteenSecondsInAppAnalyticMonitor>();
                                                                       this.Resolve<IKycProfileSectionsMonitor>();
                                                                       this.Resolve<ITradingAccountCreatedAnalyticMonitor>();
                                                                       this.Resolve<Common.Infrastructure.Analytic.Monitors.Trading.ITradingAnalyticMonitor>();
                                                                       this.Resolve<IAttributionSystemsAnalyticMonitor>();
                                                                   }
                                                               }, DispatcherPriority.Low, PublicCancellationToken.None);
        }

        /// <summary>
        /// Runs before Resolver.Instance is set, so everything here must go through this class's
        /// Resolve&lt;T&gt;. Culture is applied in three steps: to all threads, then culture
        /// service initialization, then the current culture.
        /// </summary>
        protected virtual void InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized()
        {
            NotifyPropertyChangedRaiseStrategy.SetInstance(this.Resolve<INotifyPropertyChangedRaiseStrategy>());

            // The command dispatcher factory and the UI thread event counter are set up only when
            // DroidMainThreadFeature is on.
            if (DroidMainThreadFeature.IsOn)
            {
                MobileCommandDispatcherFactory.SetInstance(this.Resolve<IMobileCommandDispatcherFactory>());
            }

            this.Resolve<IMobileLocalizationService>().ApplyCultureSettingsToAllThreads();
            this.Resolve<ICurrentCultureServiceInitializer>().Initialize();
            this.Resolve<ICurrentCultureService>().ApplyCurrentCulture();

            // The dispatcher event counters are resolved only for their side effects, and only
            // when performance counters are enabled.
            if (DispatcherPerformanceCountersSettings.IsEnabled)
            {
                this.Resolve<MainThreadDispatcherEventsLogCounter>();

                if (DroidMainThreadFeature.IsOn)
                {
                    this.Resolve<UIThreadDispatcherEventsLogCounter>();
                }
            }

            this.Resolve<LazyFeatureAssertService>().StartIfNeeded();

            this.Resolve<IApplicationDebugStateProvider>().Initialize(this._mainContainer);
        }

        /// <summary>
        /// Runs as its own measured step at the end of the pre-navigation stage.
        /// </summary>
        private void InitializeGoogleAnalyticService()
        {
            this.Resolve<IScreenAnalyticService>().Initialize();
        }

        /// <summary>
        /// Resolves services mainly for their construction, before InvokeStartupHandler runs. Only
        /// the log level service gets an explicit Initialize call here, and screen analytics is
        /// initialized through its own measured step. The log line marks the end of this stage.
        /// </summary>
        protected virtual void InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation()
        {
            this.Resolve<ICleanupFileCachesAfterInstallService>();
            this.Resolve<IEulaConfirmationService>();
            this.Resolve<IKeyboardUIThreadEventsSource>();
            this.Resolve<GuiSettingsLoadingFailedNotificator>();
            this.Resolve<IMinimumLogLevelInitializationService>().Initialize();
            MeasuredInvoke(this.InitializeGoogleAnalyticService);

            Logger.Info("All services initialized");
        }

        private void InitializePersistenceServiceAsync()
        {
            this.Resolve<IPersistenceService>().LoadAsync();
        }

        /// <summary>
        /// Resolves from the main container directly, so it works before Resolver.Instance has been
        /// initialized.
        /// </summary>
        protected T Resolve<T>()
        {
            return this._mainContainer.Resolve<T>();
        }

        private static void MeasuredInvoke(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info)
        {
            StartupPerformanceService.Instance.Measure(action, name, level);
        }

        /// <summary>
        /// Returns a scope whose disposal ends the measurement, as used inside the queued analytics
        /// action.
        /// </summary>
        private static IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info)
        {
            return StartupPerformanceService.Instance.Measure(name, level);
        }
    }
}
