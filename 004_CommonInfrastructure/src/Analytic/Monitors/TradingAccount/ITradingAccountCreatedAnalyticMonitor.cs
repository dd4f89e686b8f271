namespace Common.Infrastructure.Analytic.Monitors.TradingAccount
{
    using System;

    /// <summary>
    /// Tracks the creation of trading accounts from its creation until Dispose.
    /// </summary>
    public interface ITradingAccountCreatedAnalyticMonitor : IDisposable
    {
    }
}
