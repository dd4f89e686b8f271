/*
 * Creates a logger creation strategy through a parameterless call.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
    public interface IMobileDummyLoggerStrategyFactory
    {
        ILoggerCreationStrategy Create();
    }
}
