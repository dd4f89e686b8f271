/*
 * Times one diagnostic period through Start and Stop calls, and is disposable.
 */
using System;

namespace Mobile.Infrastructure.Connection.Diagnostic
{
    public interface IConnectionDiagnosticStopwatch: IDisposable
    {
        IDiagnosticPeriod Period { get; }
        void Stop();
        void Start();
    }
}
