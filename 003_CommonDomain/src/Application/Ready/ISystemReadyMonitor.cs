namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Ready while the whole system (connection, account, symbols, ...) is ready.
    /// </summary>
    public interface ISystemReadyMonitor : IReadyStatusProviderExtended
    {
    }
}
