/*
 * Typed chart trade view model that adds the trade itself and its entry price view model.
 * TEntryPrice is covariant and constrained to ITradeEntryPriceViewModel.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Base;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartTradeViewModel<out TEntryPrice, TTrade> : IChartTradeViewModel, INotifyPropertyChanged
		where TEntryPrice : ITradeEntryPriceViewModel
	{
		TEntryPrice EntryPrice { get; }
		TTrade Trade { get; }
	}
}
