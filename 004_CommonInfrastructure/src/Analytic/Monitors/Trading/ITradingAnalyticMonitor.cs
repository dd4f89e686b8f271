namespace Common.Infrastructure.Analytic.Monitors.Trading
{
    using System;

    /// <summary>
    /// Tracks submitted and accepted orders from its creation until Dispose.
    /// </summary>
    public interface ITradingAnalyticMonitor : IDisposable
    {
    }
}
