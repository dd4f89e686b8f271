/*
 * Creates the entry price view model for one trade on one panel, fed by an entry price validatable
 * value source. TTrade must have an id and is contravariant, and the result type is covariant.
 */
using Common.Domain;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface ITradeEntryPriceViewModelFactory<in TTrade, out TEntryPriceViewModel>
		where TTrade : IDomainObjectWithId
		where TEntryPriceViewModel : ITradeEntryPriceViewModel
	{
		TEntryPriceViewModel Create(
			TTrade trade,
			IPanelContext panelContext,
			IEntryPriceValidatableValueSource entryPriceValidatableValueSource);
	}
}
