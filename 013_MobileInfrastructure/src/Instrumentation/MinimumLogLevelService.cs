/*
 * Reads and changes the minimum level of the log service taken from the provider. Initialize
 * applies the level chosen by the persisted log level memento. Subscribers to the invalidation
 * event are attached directly to the log service's LogLevelChanged event, so they hear any level
 * change that event reports.
 */
using System;
using Common.Infrastructure.Instrumentation.Log;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Navigation.Items.LogLevels;

namespace Mobile.Infrastructure.Instrumentation
{
    [Export(InstanceKind.Single, typeof(IMinimumLogLevelService), typeof(IMinimumLogLevelInitializationService))]
    public class MinimumLogLevelService : IMinimumLogLevelService, IMinimumLogLevelInitializationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MinimumLogLevelService));

        private readonly LogLevelMemento _logLevelMemento;
        private readonly ILogService _logService;

        public MinimumLogLevelService(ILogServiceProvider logServiceProvider, LogLevelMemento logLevelMemento)
        {
            _logLevelMemento = logLevelMemento;
            // The log service is fetched once here, and every member then uses that same instance.
            _logService = logServiceProvider.GetLogService();
        }

        public void Initialize()
        {
            // Full logging maps to Debug. Otherwise the level is Info.
            SetMinimumLogLevel(_logLevelMemento.IsFullLogEnabled ? LogLevelEnum.Debug : LogLevelEnum.Info);
        }

        /// <summary>
        /// No wrapper delegate is kept, so removing a handler only works when the caller passes the
        /// same delegate it added.
        /// </summary>
        public event Action MinimumLogLevelInvalidated
        {
            add => _logService.LogLevelChanged += value;
            remove => _logService.LogLevelChanged -= value;
        }

        public LogLevelEnum MinimumLogLevel => _logService.LogLevel.EnumValue;

        public void SetMinimumLogLevel(LogLevelEnum logLevelEnum)
        {
            // LogLevel.For turns the enum into the log service's level object, and MinimumLogLevel
            // reads it back through EnumValue.
            _logService.LogLevel = LogLevel.For(logLevelEnum);
            _logger.Info($"Minimum log level was set to {logLevelEnum}.");
        }
    }
}
