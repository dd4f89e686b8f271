namespace Common.Domain.Connection
{
    /// <summary>
    /// Pings the trading server.
    /// </summary>
    public interface ITradingPingService : IPingService
    {
    }
}
