/*
 * Builds one monitor from any number of ready-status providers, passed through params.
 */
namespace Common.Domain.Application.Ready
{
    public interface IReadyStatusMonitorFactory
    {
        IReadyStatusMonitor Create(params IReadyStatusProvider[] providers);
    }
}
