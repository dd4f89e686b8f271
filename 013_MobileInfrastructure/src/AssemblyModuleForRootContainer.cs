/*
 * Registers services for a root container: logging strategy, main and UI thread dispatchers,
 * timers, thread-bound task schedulers and factories, push handling, app data and settings
 * folders, persistence formatting, hashing, exception serialization, independent singleton setup
 * and device information. Almost every entry is a single instance, shared for the container's
 * lifetime among all the interfaces listed with it. RegisterServices only records registrations on
 * the builder; nothing is created until something is resolved.
 */
namespace Mobile.Infrastructure
{
	using Core.Container.Build;
	using Core.Container.Modules;
	using Core.Framework.Extension.Threading.Timers.PowerConsuming;
	using Core.Framework.Extension.Application;
	using Core.Framework.Extension.Application.Exceptions;
	using Core.Framework.Extension.Application.Instrumentation;
	using Core.Framework.Extension.Application.Instrumentation.Log;
	using Core.Framework.Extension.Application.Instrumentation.Performance;
	using Core.Framework.Extension.Threading;
	using Core.Framework.Extension.Implementation.Tasks;
	using Core.Framework.Extension.Implementation.Threading.Timers;
	using Core.Framework.Extension.Implementation.Threading.Timers.PowerConsuming;
	using Mobile.Infrastructure.DeepLinks;
	using Mobile.Infrastructure.FileManagement;
	using Mobile.Infrastructure.Instrumentation;
	using Mobile.Infrastructure.Instrumentation.IntelligenceLogging;
	using Mobile.Infrastructure.Pushes.Messages;
	using Mobile.Infrastructure.Pushes.Token;
	using Mobile.Infrastructure.Threading;
	using Mobile.Domain.Async;
	using Mobile.Domain.FileManagement;
	using Mobile.ViewModels.Navigation;
	using Mobile.ViewModels.Threading;
	using Common.Domain.Application;
	using Common.Domain.Application.Configuration;
	using Common.Infrastructure.Instrumentation.IntelligenceLogging;
	using Common.Infrastructure.Persistence;
	using Mobile.Infrastructure.Container;
	using Mobile.Infrastructure.Application.Exceptions;
	using Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons;
	public class AssemblyModuleForRootContainer : IAssemblyModule
	{
		public void RegisterServices(IContainerBuilder builder)
		{
			// Per lifetime scope rather than single instance, so each scope gets its own resolver;
			// MainContainerFactoryBase registers the same pair again for its own container.
			builder.RegisterInstancePerLifetimeScope<ComponentContextResolver, IComponentContextResolver>();

			// One strategy object answers both ILoggerCreationStrategy and
			// ISwitchableLoggerCreationStrategy, so a switch made through one interface is seen by
			// users of the other.
			builder
				.RegisterSingleInstance<SwitchableLoggerCreationStrategy, ISwitchableLoggerCreationStrategy, ILoggerCreationStrategy>();

			builder
				.RegisterSingleInstance<ThreadPoolConfigurator, IThreadPoolConfigurator>();

			// A single dispatcher object backs all five main-thread interfaces, so events,
			// dispatching and blocking marshalling go through one instance; the UI-thread
			// registration below follows the same pattern.
			builder
				.RegisterSingleInstance<MobileMainThreadDispatcher, IMainThreadDispatcher, IMainThreadDispatcherEvents, IMobileMainThreadDispatcher, IBlockingMainThreadMarshaller>();
			builder
				.RegisterSingleInstance<MobileUIThreadDispatcher, IUIThreadDispatcher, IUIThreadDispatcherEvents, IMobileUIThreadDispatcher, IBlockingUIThreadMarshaller>();

			builder
				.RegisterSingleInstance<PowerConsumingMainThreadTimerFactory, IPowerConsumingMainThreadTimerFactory>();

			builder.RegisterSingleInstance<SystemTimersFactory, ISystemTimersFactory>();
			builder.RegisterSingleInstance<TimerSessionFactory, ITimerSessionFactory>();

			// The schedulers are resolvable only by concrete type; MainThreadTaskFactory is
			// available by interface and as itself, while UIThreadTaskFactory has no interface
			// registration.
			builder.RegisterSingleInstanceAsSelf<MainThreadTaskScheduler>();
			builder.RegisterSingleInstance<MainThreadTaskFactory, IMainThreadTaskFactory>().AsSelf();

			builder.RegisterSingleInstanceAsSelf<UIThreadTaskScheduler>();
			builder.RegisterSingleInstanceAsSelf<UIThreadTaskFactory>();

			// AsSelf lets consumers take the concrete event source as well as the interface, both
			// getting the same singleton.
			builder
				.RegisterSingleInstance<PushTokenRefreshEventSource, IPushTokenRefreshEventSource>()
				.AsSelf();
			builder
				.RegisterSingleInstance<PushProcessingService, IPushProcessingService>();

			builder
				.RegisterSingleInstance<NotificationDeepLinkExtractor, INotificationDeepLinkExtractor>();

			builder
				.RegisterSingleInstance<BusyAsyncOperationWithParameterFactory, IBusyAsyncOperationWithParameterFactory>();
			builder
				.RegisterSingleInstance<BusyAsyncOperationFactory, IBusyAsyncOperationFactory>();

			builder
				.RegisterSingleInstance<UIBackStackMainThreadEventSource, IUIBackStackMainThreadEventSource>();

			builder
				.RegisterSingleInstance<AlreadyUsedMountableAppDataFolderService, IAlreadyUsedMountableAppDataFolderService>();

			builder
				.RegisterSingleInstance<AppDataDirectoryProvider, IAppDataDirectoryProvider>();

			builder
				.RegisterSingleInstance<GUISettingsFolderPathService, IGUISettingsFolderPathService>();

			builder
				.RegisterSingleInstance<AppDataFolderPathService, IAppDataFolderPathService>();

			builder
				.RegisterSingleInstance<PersistenceFormatter, IPersistenceFormatter>();

			builder
				.RegisterSingleInstance<IndependentSingletonsCollectionFactory, IIndependentSingletonsCollectionFactory>();

			builder
				.RegisterSingleInstance<HashCodeCalculator, IHashCodeCalculator>();

			builder
				.RegisterSingleInstance<ExceptionSerializer, IExceptionSerializer>();

			builder
				.RegisterSingleInstance<IndependentSingletonsInitializer, IIndependentSingletonsInitializer>();

			builder
				.RegisterSingleInstance<DeviceInfoService, IDeviceInfoService>();
			builder
				.RegisterSingleInstance<OperationSystemInfoProvider, IOperationSystemInfoProvider>(); 
			
		}
	}
}
