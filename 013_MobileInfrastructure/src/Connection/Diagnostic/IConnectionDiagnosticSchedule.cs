/*
 * Lists the diagnostic periods to be measured on the connection.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Connection.Diagnostic
{
    public interface IConnectionDiagnosticSchedule
	{
        IReadOnlyCollection<IDiagnosticPeriod> Periods { get; }
    }
}
