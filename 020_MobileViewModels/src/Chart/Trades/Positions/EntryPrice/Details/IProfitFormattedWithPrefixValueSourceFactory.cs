/*
 * Creates a per-dependency value source of a position's profit formatted with a prefix.
 */
using Common.Domain.Trading.Positions;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
	public interface IProfitFormattedWithPrefixValueSourceFactory
	{
		Common.Domain.ValueSources.IValueSourcePerDependency<string> Create(IPosition position);
	}
}
