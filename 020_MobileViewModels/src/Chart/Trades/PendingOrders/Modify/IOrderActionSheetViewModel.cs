/*
 * Order action sheet with an edit navigation command, a cancel command and a selection flag. It is
 * marked Obsolete with a message naming IChartOrderToolsPanelViewModel.
 */
using Mobile.ViewModels.Commands;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Modify
{
	[Obsolete("IChartOrderToolsPanelViewModel")]
	public interface IOrderActionSheetViewModel : INotifyPropertyChanged, IDisposable
	{
		INavigationCommand EditCommand { get; }
		IMobileCommand CancelCommand { get; }
		bool IsSelected { get; }
	}
}
