namespace Common.Connection.Handlers.InboundAndOutbound.PingHandlers
{
    /// <summary>
    /// Makes the ping responses of the trading server connection.
    /// </summary>
    public interface ITradingPingResponseFactory : IPingResponseFactory
    {
    }
}
