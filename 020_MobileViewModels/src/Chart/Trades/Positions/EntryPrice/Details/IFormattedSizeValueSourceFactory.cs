/*
 * Creates a per-dependency formatted size string value source from a symbol and a size.
 */
using Common.Domain.Symbols;
using Common.Domain.Sizes;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
	public interface IFormattedSizeValueSourceFactory
	{
		Common.Domain.ValueSources.IValueSourcePerDependency<string> Create(ISymbol symbol, Size size);
	}
}
