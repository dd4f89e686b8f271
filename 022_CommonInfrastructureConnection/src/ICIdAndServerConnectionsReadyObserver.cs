using System;

namespace Common.Infrastructure.Connection
{
    /// <summary>
    /// Watches the CId and server connections and ends the maintenance mode once both are ready.
    /// </summary>
    public interface ICIdAndServerConnectionsReadyObserver : IDisposable
    {
    }
}
