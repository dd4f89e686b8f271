/*
 * Details label for a pending order on the chart: a thread-safe formatted size, the order type
 * combined with its side, and a selection flag.
 */
using Mobile.ViewModels.ValueSources.Threading;
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public interface IPendingOrderDetailsViewModel: IDisposable, INotifyPropertyChanged
	{
		IThreadSafeValueSourceViewModel<string> FormattedSizeViewModel { get; }
		PendingOrderTypeWithTradeSide OrderTypeWithTradeSide { get; }
		bool IsSelected { get; }
	}
}
