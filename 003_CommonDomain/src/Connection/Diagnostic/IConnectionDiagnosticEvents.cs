/*
 * Pairs a Raise method with a Raised event, both carrying the same DiagnosticEvent type.
 */
using System;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Connection.Diagnostic
{
    public interface IConnectionDiagnosticEvents
    {
        void Raise(DiagnosticEvent @event);

        event Action<DiagnosticEvent> Raised;
    }
}
