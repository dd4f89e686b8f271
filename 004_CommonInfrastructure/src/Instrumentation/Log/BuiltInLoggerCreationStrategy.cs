/*
 * Hands out Logger instances that all share one log service and one event factory, so every named
 * logger feeds the same event pipeline.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Instrumentation.Log
{
    public class BuiltInLoggerCreationStrategy : ILoggerCreationStrategy
    {
        private readonly ILogService _logService;
        private readonly ILogEventsFactory _logEventsFactory;

        public BuiltInLoggerCreationStrategy(ILogService logService, ILogEventsFactory logEventsFactory)
        {
            _logService = logService;
            _logEventsFactory = logEventsFactory;
        }

        /// <summary>
        /// Creates a new Logger on every call, so calling twice with the same name gives two
        /// distinct objects.
        /// </summary>
        public ILogger GetLoggerWithName(string name)
        {
            return new Logger(name, _logService, _logEventsFactory);
        }
    }
}
