/*
 * Chart view model for a protection line, the type used for both StopLoss and TakeProfit of a
 * chart trade. It exposes the entry price, an optional protection price, a state, a colour and a
 * details view model. It is also draggable through IDraggableObject and has bounds through
 * IBoundsViewModel.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartProtectionViewModel :
		IViewModelWithRaisePropertyChanged, IBoundsViewModel, IDraggableObject,
		IDisposable, INotifyPropertyChanged
	{
		IPanelContext PanelContext { get; }

		double EntryPrice { get; }
		/// <summary>
		/// Nullable, so callers must handle a protection without a price.
		/// </summary>
		double? ProtectionPrice { get; }
		int DirectionCoefficient { get; }

		IProtectionDetailsViewModel ProtectionDetails { get; }
		ProtectionViewModelState State { get; }

		IChartColorsForUIThreadViewModel ColorsViewModel { get; }
		ProtectionColor ProtectionColor { get; }

		/// <summary>
		/// Takes a dirty price, kept apart from the ProtectionPrice the view model reports.
		/// </summary>
		void SetDirtyPrice(double dirtyPrice);

		/// <summary>
		/// Selection is driven by the owning trade, as the parameter name isTradeSelected shows.
		/// </summary>
		void SetIsSelected(bool isTradeSelected);
		void ResetProtectionPrice();
	}
}
