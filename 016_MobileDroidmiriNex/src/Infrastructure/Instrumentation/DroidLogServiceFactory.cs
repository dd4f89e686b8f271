/*
 * Builds the Android log service by passing the shared dependencies and the console minimum log
 * level to the base factory, and by choosing which targets it attaches. Crashlytics logging is
 * always attached. Logcat output is added only for builds that show test tools.
 */
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Infrastructure.Instrumentation;
using Common.Infrastructure.Instrumentation.IntelligenceLogging;
using Common.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Common.Infrastructure.Instrumentation.Log;
using Core.Container;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Tasks;
using Mobile.Infrastructure.Instrumentation;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidLogServiceFactory : LogServiceFactory
    {
        private readonly IFactory<IConsoleLogEventsTarget> _consoleLogEventsTargetFactory;
        private readonly IBuildConfiguration _buildConfiguration;

        public DroidLogServiceFactory(
            IIntelligenceService intelligenceService,
            IInstrumentationConfigurationService instrumentationConfigurationService,
            ITaskSchedulersProvider taskSchedulerProvider,
            ITaskFactory taskFactory,
            IApplicationDebugStateProvider applicationDebugStateProvider,
            IFactory<IConsoleLogEventsTarget> consoleLogEventsTargetFactory,
            IBuildConfiguration buildConfiguration)
            : base(
                intelligenceService,
                instrumentationConfigurationService,
                taskSchedulerProvider,
                taskFactory,
                applicationDebugStateProvider,
                ConsoleLogTargetSettings.MinLogLevel)
        {
            _consoleLogEventsTargetFactory = consoleLogEventsTargetFactory;
            _buildConfiguration = buildConfiguration;
        }

        protected override void AddDefaultTargets(LogService logService)
        {
            // Whether this target rethrows its own failures follows the instrumentation
            // configuration's ShowTestTools. The console target below follows the build
            // configuration's flag instead.
            logService.AddTarget(new DroidCrashlyticsLogTarget(InstrumentationConfigurationService.ShowTestTools));

            if (_buildConfiguration.ShowTestTools)
            {
                // A new console target is created from the factory on each call.
                logService.AddTarget(_consoleLogEventsTargetFactory.Create());
            }
        }
    }

}
