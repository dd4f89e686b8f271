/*
 * Describes a named diagnostic period by its beginning event, a list of ending events and a
 * timeout.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;

namespace Mobile.Infrastructure.Connection.Diagnostic
{
    public interface IDiagnosticPeriod
    {
        string Name { get;}
        DiagnosticEvent BeginEvent { get;}
        IReadOnlyList<DiagnosticEvent> EndEvents { get;}
        TimeSpan Timeout { get; }
    }
}
