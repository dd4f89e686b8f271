/*
 * Contract with a single method that creates a new log service.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    public interface ILogServiceFactory
    {
        ILogService Create();
    }
}
