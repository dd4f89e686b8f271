namespace Common.Infrastructure.Analytic.Monitors.Identification
{
    using System;

    /// <summary>
    /// Identifies the user to analytics on log-in and resets the identity on sign-out; it works
    /// from its creation until Dispose.
    /// </summary>
    public interface IAnalyticIdentificationMonitor : IDisposable
    {
    }
}
