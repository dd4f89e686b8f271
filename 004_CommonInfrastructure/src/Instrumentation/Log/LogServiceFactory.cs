/*
 * Builds a new LogService on each Create call. Each service gets the configured memory message
 * limit, the default level, its own renderer, the task services, and a reporter that passes
 * critical events to the intelligence service. The subclass then attaches its targets through
 * AddDefaultTargets before the service is returned.
 */
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Instrumentation.Log
{
    using System.Diagnostics.CodeAnalysis;
    using IntelligenceLogging;
    using IntelligenceLogging.ApplicationState;
    using Domain.Application;

    public abstract class LogServiceFactory:ILogServiceFactory
    {
        private readonly IIntelligenceService _intelligenceService;
        /// <summary>
        /// Protected so that subclasses can read configuration inside AddDefaultTargets.
        /// </summary>
        protected readonly IInstrumentationConfigurationService InstrumentationConfigurationService;
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulerProvider;
        private readonly IApplicationDebugStateProvider _applicationDebugStateProvider;
        private readonly LogLevel _defaultLogLevel;

        /// <summary>
        /// Runs on the fully constructed LogService before Create returns it, so targets are in
        /// place before any caller can log.
        /// </summary>
        protected abstract void AddDefaultTargets(LogService logService);

        protected LogServiceFactory(
            IIntelligenceService intelligenceService, 
            IInstrumentationConfigurationService instrumentationConfigurationService,
            ITaskSchedulersProvider taskSchedulerProvider,
            ITaskFactory taskFactory,
            IApplicationDebugStateProvider applicationDebugStateProvider,
            LogLevel defaultLogLevel)
        {
            _intelligenceService = intelligenceService;
            InstrumentationConfigurationService = instrumentationConfigurationService;
            _taskSchedulerProvider = taskSchedulerProvider;
            _taskFactory = taskFactory;
            _applicationDebugStateProvider = applicationDebugStateProvider;
            _defaultLogLevel = defaultLogLevel;
        }

        [SuppressMessage("ReSharper", "CompareOfFloatsByEqualityOperator")]
        public ILogService Create()
        {
            // The renderer reuses one buffer and is not thread safe. A fresh instance per service
            // means no renderer is ever shared between two services.
            var logService = new LogService(
                InstrumentationConfigurationService.MemoryLogMaxMessages,
                _defaultLogLevel,
                new NotThreadSafeLogEventRenderer(),
                _taskFactory,
                _taskSchedulerProvider,
                new ConsoleLogExceptionsFallbackFallbackReporter(),
                new CriticalEventsReporter(_intelligenceService, _applicationDebugStateProvider));

            AddDefaultTargets(logService);

            return logService;
        }
    }
}
