using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Connection.Diagnostic
{
	/// <summary>
	/// Whether connection diagnostics should time their periods now.
	/// </summary>
	public interface IIsConnectionDiagnosticActiveValueSource : IValueSource<bool>
	{
	}
}
