namespace Common.Infrastructure.Server.Connection.CId.Alerts;

/// <summary>
/// Keeps a margin call alert saved while it lives.
/// </summary>
public interface IMarginCallPersister : IDisposable
{
}
