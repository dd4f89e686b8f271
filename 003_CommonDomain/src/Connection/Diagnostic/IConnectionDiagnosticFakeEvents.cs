namespace Common.Domain.Connection.Diagnostic
{
    /// <summary>
    /// Diagnostic events that are dropped, for connections whose diagnostics are not shown.
    /// </summary>
    public interface IConnectionDiagnosticFakeEvents : IConnectionDiagnosticEvents
    {
    }
}
