/*
 * Builds the Android app's root dependency container by registering concrete services against the
 * interfaces other code resolves them by. RegisterServices is the single entry point and hands the
 * builder to five private helpers in a fixed sequence. Most services go through
 * RegisterSingleInstance, where the first type argument is the implementation and the remaining
 * ones are the service types it is exposed as. Three choices are made while registering: which
 * thread executors to use, which performance measurer to use, and which broker strings provider to
 * use. These are decided by a feature flag and by values read straight from
 * MobileBuildConfiguration.Instance.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.miriNex.AbTesting;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Main;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Root;
using Mobile.Droid.miriNex.Infrastructure.App.States;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.miriNex.Infrastructure.Pushes;
using Mobile.Droid.miriNex.Infrastructure.Threading;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.Logs;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.Culture;
using Mobile.Droid.miriNex.Services.Network;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.CallbacksExtensions;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Domain.Threading;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Infrastructure;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Persistence.PlatformSpecificSettings;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Threading;
using Mobile.Domain.Chat.Attachments;
using Android.App;
using Mobile.ViewModels.Localization;
using Core.Framework.Extension.FileManagement;
using Mobile.ViewModels.AbTesting;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Application;
using Common.Domain.Application;
using Common.Infrastructure.Application;
using Common.Infrastructure.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Common.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Common.Domain.Application.Configuration;
using Common.Domain.Hub.Configurations;

namespace Mobile.Droid.miriNex
{
	/// <summary>
	/// Root-container module that holds no state; every helper is static and works only on the
	/// builder it is given.
	/// </summary>
	public class AssemblyModuleForRootContainer : IAssemblyModule
	{
		/// <summary>
		/// Called with the root container's builder. The broker and test-tool helpers read
		/// MobileBuildConfiguration.Instance directly rather than resolving it, so their choices do
		/// not depend on the configuration registration made first.
		/// </summary>
		public void RegisterServices(IContainerBuilder builder)
		{
			RegisterBuildConfiguration(builder);
			RegisterSingleInstance(builder);
			RegisterInstancePerDependency(builder);

			RegisterBrokerSpecific(builder);

			RegisterTestTools(builder);
		}

		private static void RegisterBuildConfiguration(IContainerBuilder builder)
		{
			// The existing MobileBuildConfiguration.Instance object is registered as a ready
			// instance rather than built by the container. Each As<> call exposes that same object
			// under another configuration interface, so all seven resolve to one configuration.
			builder.RegisterInstance<IDroidBuildConfiguration>(MobileBuildConfiguration.Instance)
					.As<IDroidBuildConfiguration>()
					.As<IStandardHubConfiguration>()
					.As<IBuildConfiguration>()
					.As<IGUISettingsBuildConfiguration>()
					.As<IShowDevelopmentFeatures>()
					.As<Common.Domain.Application.Configuration.Elronex.IElronexBuildConfiguration>()
					.As<IMobileTutorialConfiguration>();
		}

		private static void RegisterInstancePerDependency(IContainerBuilder builder)
		{
			// These two are registered per dependency instead of through RegisterSingleInstance
			// like the rest.
			builder.RegisterInstancePerDependency<DroidConsoleLogTarget, IConsoleLogEventsTarget>();
			builder.RegisterInstancePerDependency<DroidLogServiceFactory, ILogServiceFactory>();
		}

		private static void RegisterSingleInstance(IContainerBuilder builder)
		{
			builder.RegisterSingleInstance<MainThreadBackStack, IMainThreadBackStack>();
			// MainActivityProvider is listed as its own service type as well as the two
			// thread-specific provider interfaces. This lets it be resolved by its concrete type
			// as well as by either interface.
			builder.RegisterSingleInstance<MainActivityProvider, MainActivityProvider, IMainThreadMainActivityProvider, IUIThreadMainActivityProvider>();
			builder.RegisterSingleInstance<BindingSetFactory, IBindingSetFactory>();

			builder.RegisterSingleInstance<ViewActionScheduler, IViewActionScheduler>();
			builder.RegisterSingleInstance<BindingBehaviorFactory, IBindingBehaviorFactory>();

			builder.RegisterSingleInstance<DroidUserMachineIdProvider, IUserMachineIdProvider>();
			builder.RegisterSingleInstance<Mobile.Droid.miriNex.Services.RecyclerViewEvents, IRecyclerViewEvents>();
			builder.RegisterSingleInstance<RecyclerViewIdleService, IRecyclerViewIdleService>();

			// Uses the fluent As<> form instead of the generic pair. The implementation is named
			// by its full namespace, as RecyclerViewEvents above also is.
			builder.RegisterSingleInstance<Mobile.Droid.miriNex.Services.MimeTypeDetectionService>().As<IMimeTypeDetectionService>();
			builder.RegisterSingleInstance<ReadWriteFileService, IReadWriteFileService>();

			builder.RegisterSingleInstance<DroidRootBootstrapper, IRootBootstrapper>();
			// One registration serves as the Android Application.IActivityLifecycleCallbacks
			// implementation and as both activity lifecycle event source interfaces.
			builder.RegisterSingleInstance<ActivitiesLifecycleEventsSource, Application.IActivityLifecycleCallbacks, IActivitiesLifecycleEventsSource, IActivitiesLifecycleUIThreadEventsSource>();

			builder.RegisterSingleInstance<DroidSharedAttachmentReader, ISharedAttachmentReader>();
			// The application lifecycle source is registered under both its general and its
			// UI-thread interface.
			builder.RegisterSingleInstance<ActivitiesLifecycleBasedApplicationLifecycleEventsSource, IApplicationLifecycleEventsSource, IApplicationLifecycleUIThreadEventsSource>();

			builder.RegisterSingleInstance<CurrentDomainUnhandledExceptionService, ICurrentDomainUnhandledExceptionService>();
			builder.RegisterSingleInstance<DroidExceptionHandler, IMobileExceptionHandler>();

			builder.RegisterSingleInstance<AliveApplicationState, IAliveApplicationState>();

			builder.RegisterSingleInstance<LastActivityWasMediaPickerWhenAppWasKilledDetector, ILastActivityWasMediaPickerWhenAppWasKilledDetector>();

			// The feature flag picks the threading model. When it is on, separate UI-thread and
			// main-thread executors are registered, and both are also registered as
			// IThreadExecutor. When it is off, DroidSingleThreadExecutor alone answers for
			// IUIThreadExecutor, IMainThreadExecutor and IThreadExecutor.
			if (DroidMainThreadFeature.IsOn)
			{
				builder.RegisterSingleInstance<DroidUIThreadExecutor, IUIThreadExecutor, IThreadExecutor>();
				builder.RegisterSingleInstance<DroidMainThreadExecutor, IMainThreadExecutor, IThreadExecutor>();
			}
			else
			{
				builder.RegisterSingleInstance<DroidSingleThreadExecutor, IUIThreadExecutor, IMainThreadExecutor, IThreadExecutor>();
			}

			// The main bootstrapper and its initialization strategy are registered here next to
			// DroidRootBootstrapper. DroidMainContainerFactory, which is registered further down,
			// implements IMainContainerFactory.
			builder.RegisterSingleInstance<DroidMainBootstrapper, IMainBootstrapper>();
			builder.RegisterSingleInstance<DroidMainBootstrapperInitializationStrategy, IMainBootstrapperInitializationStrategy>();

			builder.RegisterSingleInstance<TopFragmentUIThreadService, ITopFragmentUIThreadService>();

			builder.RegisterSingleInstance<DroidActiveApplicationState, IActiveApplicationState>();
			builder.RegisterSingleInstance<ForegroundApplicationState, IForegroundApplicationState>();

			builder.RegisterSingleInstance<RegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor, IRegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor>();

			builder.RegisterSingleInstance<DroidDummyLoggerStrategyFactory, IMobileDummyLoggerStrategyFactory>();

			builder.RegisterSingleInstance<MainActivityUIThreadApplicationState, IMainActivityUIThreadApplicationState>();

			builder.RegisterSingleInstance<ForegroundStateSchedulerUIThreadServiceFactory, IForegroundStateSchedulerUIThreadServiceFactory>();
			builder.RegisterSingleInstance<ClearBundleIfNeededService, IClearBundleIfNeededService>();

			// AsSelf adds the concrete PushReceiver type as a service next to IPushReceiver, so it
			// can be resolved either way.
			builder.RegisterSingleInstance<PushReceiver, IPushReceiver>().AsSelf();

			builder.RegisterSingleInstance<DevFailService, IDevFailService>();

			builder.RegisterSingleInstance<PrivateCancellationTokenFactory, IPrivateCancellationTokenFactory>();

			builder.RegisterSingleInstance<FirebaseRemoteConfigService, IFirebaseRemoteConfigService>();

			builder.RegisterSingleInstance<DroidCancelableActionFactory, ICancelableActionFactory>();

			builder.RegisterSingleInstance<DroidCachedCultureUIThreadService, IDroidCachedCultureUIThreadService>();

			builder.RegisterSingleInstance<LtrControlsGravityService, ILtrControlsGravityService>();

			builder.RegisterSingleInstance<PhoneCultureService, IPhoneCultureService>();

			builder.RegisterSingleInstance<DroidPlatformSpecificSettingsStorage, IPlatformSpecificSettingsStorage>();

			// The factory for the main container is itself a root-container service.
			builder.RegisterSingleInstance<DroidMainContainerFactory, IMainContainerFactory>();

			builder.RegisterSingleInstance<ApplicationDebugStateProvider, IApplicationDebugStateProvider>();

			builder.RegisterSingleInstance<DroidMemoryStatusService, IMemoryStatusService>();
		}

		/// <summary>
		/// Registers exactly one IPerformanceMeasurer. The real PerformanceMeasurer is chosen only
		/// when the build configuration's ShowTestTools is true; otherwise the dummy is chosen.
		/// </summary>
		private static void RegisterTestTools(IContainerBuilder builder)
		{
			// The cast reaches ShowTestTools through the IShowDevelopmentFeatures interface, one
			// of the interfaces the instance is exposed under in RegisterBuildConfiguration.
			if (((IShowDevelopmentFeatures)MobileBuildConfiguration.Instance).ShowTestTools)
			{
				builder.RegisterSingleInstance<PerformanceMeasurer, IPerformanceMeasurer>();
				return;
			}

			// This is the fallback for builds that do not show test tools.
			builder.RegisterSingleInstance<DummyPerformanceMeasurer, IPerformanceMeasurer>();
		}

		private static void RegisterBrokerSpecific(IContainerBuilder builder)
		{
			// The Elronex check runs first, so a build that reports both Elronex and Solsato
			// gets the Elronex strings. Exactly one IBrokerSpecificStringsProvider is registered,
			// because each branch returns.
			if (((Common.Domain.Application.Configuration.Elronex.IElronexBuildConfiguration)MobileBuildConfiguration.Instance).IsElronexBroker)
			{
				builder.RegisterSingleInstance<ElronexStringsProvider, IBrokerSpecificStringsProvider>();
				return;
			}

			// This is reached only when IsElronexBroker is false. IsSolsatoBroker is read through
			// IBuildConfiguration.
			if (((IBuildConfiguration)MobileBuildConfiguration.Instance).IsSolsatoBroker)
			{
				builder.RegisterSingleInstance<SolsatoStringsProvider, IBrokerSpecificStringsProvider>();
				return;
			}

			// The default strings provider is registered when neither broker flag is set.
			builder.RegisterSingleInstance<DefaultBrokerStringsProvider, IBrokerSpecificStringsProvider>();
		}
	}
}
