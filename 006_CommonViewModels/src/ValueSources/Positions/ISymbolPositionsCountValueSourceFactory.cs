/*
 * Creates a positions count source keyed by symbol name.
 */
namespace Common.ViewModels.ValueSources.Positions
{
	public interface ISymbolPositionsCountValueSourceFactory
	{
		IPositionsCountValueSource Create(string symbolName);
	}
}
