/*
 * Creates a per-dependency value source of the formatted size string for a position.
 */
using Common.Domain.Trading.Positions;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
	public interface IFormattedPositionSizeValueSourceFactory
	{
		Common.Domain.ValueSources.IValueSourcePerDependency<string> Create(IPosition position);
	}
}
