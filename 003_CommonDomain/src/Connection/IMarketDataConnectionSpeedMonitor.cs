/*
 * Exposes the current market data ConnectionSpeed and a parameterless event that fires when it
 * changes.
 */
using System;

namespace Common.Domain.Connection
{
    public interface IMarketDataConnectionSpeedMonitor
    {
        /// <summary>
        /// The event carries no value, so handlers read ConnectionSpeed again.
        /// </summary>
        event Action ConnectionSpeedChanged;

        ConnectionSpeed ConnectionSpeed { get; }
    }
}
