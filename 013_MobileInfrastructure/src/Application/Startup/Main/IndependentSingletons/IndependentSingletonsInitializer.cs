/*
 * Starts four pieces of startup work in parallel on the thread pool and returns their tasks
 * without waiting: building the map container, setting up logging, initializing proto serializer
 * mappings and loading local GUI settings. Each task is wrapped in its own startup performance
 * measurement. The logging task creates the intelligence events service from root scope
 * dependencies, builds the log service from it, hands that service to the log service provider,
 * and then switches loggers to a strategy backed by it. Callers must await the returned tasks
 * before relying on this work, and exceptions appear only through those tasks.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Infrastructure.Instrumentation.IntelligenceLogging;
using Common.Infrastructure.Instrumentation.Log;
using Core.Container;
using Core.Framework.Extension.Application.Exceptions;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging;

namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
	public class IndependentSingletonsInitializer : IIndependentSingletonsInitializer
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ILifetimeScope _rootLifetimeScope;

		public IndependentSingletonsInitializer(IBuildConfiguration buildConfiguration, ILifetimeScope rootLifetimeScope)
		{
			_buildConfiguration = buildConfiguration;
			_rootLifetimeScope = rootLifetimeScope;
		}

		public Task[] BeginInitializationAsync(IndependentSingletonsCollection singletonsCollection)
		{
			// This measurement covers only starting the tasks, not their completion, because the
			// using block ends when the array is returned.
			using (Measure("InitializeIndependentSingletonsAsync"))
			{
				var buildContainerTask = Task.Run(() =>
				{
					using (Measure("Build Map Container"))
					{
						singletonsCollection.MapContainer.Build();
					}
				});

				var loggerInitializationTask = Task.Run(() =>
				{
					using (Measure("Log initialization"))
					{
						ILogService logService;

						using (Measure("InstrumentationConfigurationService ctor"))
						{
							using (Measure("MobileIntelligenceServiceCreator Create"))
							{
								var intelligenceEventsService = MobileIntelligenceServiceFactory.Instance.Create(_buildConfiguration,
									_rootLifetimeScope.Resolve<IProductInfoProvider>(), _rootLifetimeScope.Resolve<IInstrumentationConfigurationService>(),
									_rootLifetimeScope.Resolve<IUserMachineIdProvider>(), _rootLifetimeScope.Resolve<IMemoryStatusService>(),
									_rootLifetimeScope.Resolve<IHashCodeCalculator>(), _rootLifetimeScope.Resolve<IExceptionSerializer>(),
									_rootLifetimeScope.Resolve<IOperationSystemInfoProvider>());

								using (Measure("CreateLogConfigurator"))
								{
									// The intelligence service is passed as a parameter to the log
									// service factory, so it must be created before the log
									// service.
									logService = _rootLifetimeScope.Resolve<ILogServiceFactory>(Parameter.From(intelligenceEventsService)).Create();
									var logServiceProvider = _rootLifetimeScope.Resolve<ILogServiceProvider>();
									logServiceProvider.Initialize(logService);
								}
							}
						}

						// Runs after the provider has been initialized, so loggers switched to
						// this strategy write to the same log service.
						using (Measure("SwitchLoggersToLoggerFactoryStrategy"))
						{
							var loggerFactoryStrategy = new BuiltInLoggerCreationStrategy(logService, new LogEventsFactory());
							_rootLifetimeScope.Resolve<ISwitchableLoggerCreationStrategy>().Switch(loggerFactoryStrategy);
						}
					}
				});

				var initializeSerializerTask = Task.Run(() =>
				{
					using (Measure("ProtoMessageSerializer"))
					{
						singletonsCollection.ProtoMessageSerializer.InitializeMappings();
					}
				});

				var loadLocalGuiSettingsTask = Task.Run(() =>
				{
					using (Measure("Load local GUI Settings"))
					{
						singletonsCollection.LocalGuiSettingsStorage.Load();
					}
				});
				return new[] { buildContainerTask, loggerInitializationTask, initializeSerializerTask, loadLocalGuiSettingsTask };
			}
		}

		/// <summary>
		/// Every measurement here is tagged as a bootstrap event; the level defaults to Info.
		/// </summary>
		private static IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info)
		{
			return StartupPerformanceService.Instance.Measure(name, level, PerformanceEventKind.Bootstrap);
		}
	}
}
