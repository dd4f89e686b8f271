/*
 * Creates a source that gives the count and volume of positions for one symbol and trade side.
 */
using Common.Domain;
using Common.Domain.Symbols;

namespace Common.ViewModels.SymbolInfo.Providers.Positions
{
	public interface IPositionsCountWithVolumeValueSourceFactory
	{
		IPositionsCountWithVolumeValueSource Create(ISymbol symbolModel, TradeSide tradeSide);
	}
}
