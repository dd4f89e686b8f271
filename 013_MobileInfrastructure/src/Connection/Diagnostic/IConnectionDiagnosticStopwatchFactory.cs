/*
 * Creates a stopwatch for a given diagnostic period.
 */
namespace Mobile.Infrastructure.Connection.Diagnostic
{
    public interface IConnectionDiagnosticStopwatchFactory
    {
        IConnectionDiagnosticStopwatch Create(IDiagnosticPeriod period);
    }
}
