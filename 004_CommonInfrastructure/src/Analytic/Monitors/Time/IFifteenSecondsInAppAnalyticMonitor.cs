namespace Common.Infrastructure.Analytic.Monitors.Time
{
    using System;

    /// <summary>
    /// Tracks the user staying fifteen seconds in the app, from its creation until Dispose.
    /// </summary>
    public interface IFifteenSecondsInAppAnalyticMonitor : IDisposable
    {
    }
}
