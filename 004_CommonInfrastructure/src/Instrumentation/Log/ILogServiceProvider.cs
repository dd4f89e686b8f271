/*
 * Returns the log service after Initialize has supplied it.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    public interface ILogServiceProvider
    {
        ILogService GetLogService();

        void Initialize(ILogService logService);
    }
}
