namespace Mobile.Domain.Connection.Reconnect
{
    /// <summary>
    /// Pings the server connection and reconnects when no pong comes back in time.
    /// </summary>
    public interface ISocketHealthyCheckDaemon
    {
    }
}
