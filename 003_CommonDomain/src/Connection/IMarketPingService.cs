namespace Common.Domain.Connection
{
    /// <summary>
    /// Pings the market data server.
    /// </summary>
    public interface IMarketPingService : IPingService
    {
    }
}
