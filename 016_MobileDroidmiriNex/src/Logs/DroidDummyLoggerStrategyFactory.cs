/*
 * Factory whose Create returns a new DroidDummyLoggerCreationStrategy on every call, so the
 * dummy-logger setup produces DroidDummyLogger instances.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Instrumentation;

namespace Mobile.Droid.miriNex.Logs
{
    public class DroidDummyLoggerStrategyFactory : IMobileDummyLoggerStrategyFactory
    {
        public ILoggerCreationStrategy Create()
        {
            return new DroidDummyLoggerCreationStrategy();
        }
    }
}
