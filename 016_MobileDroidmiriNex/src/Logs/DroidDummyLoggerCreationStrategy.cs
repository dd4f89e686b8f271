/*
 * Creation strategy that builds a new DroidDummyLogger for each requested name; nothing is cached,
 * so two requests for the same name give separate instances.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Instrumentation;

namespace Mobile.Droid.miriNex.Logs
{
    public class DroidDummyLoggerCreationStrategy : ILoggerCreationStrategy
    {
        public ILogger GetLoggerWithName(string name)
        {
            return new DroidDummyLogger(name);
        }
    }
}
