/*
 * Base entry price view model: a price with change notification and disposal.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface ITradeEntryPriceViewModel : INotifyPropertyChanged, IDisposable
	{
		double Price { get; }
	}
}
