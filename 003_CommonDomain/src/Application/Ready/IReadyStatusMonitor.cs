namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Ready while all the monitored providers are ready; dispose it to stop monitoring.
    /// </summary>
    public interface IReadyStatusMonitor : IDisposableReadyStatusProviderExtended
    {
    }
}
