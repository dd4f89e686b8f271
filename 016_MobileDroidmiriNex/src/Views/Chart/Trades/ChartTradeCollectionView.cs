/*
 * Shows a chart's trades as layered child views, one view per trade view model. The
 * LayeredItemsControl base asks CreateViewByViewModel for each item's view. Positions become
 * ChartPositionView and pending orders become ChartPendingOrderView, each with the view model as
 * its DataContext.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Runtime;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.Droid.miriNex.Views.Chart.Trades.Positions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;

using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Mobile.Droid.miriNex.Views.Chart.Trades
{
	[Register("ctrader.ChartTradeCollectionView")]
	public class ChartTradeCollectionView : LayeredItemsControl<IChartTradeViewModel>
	{
		public ChartTradeCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// Order matters: a view model implementing both interfaces would be rendered as a
		/// position.
		/// </summary>
		protected override AView CreateViewByViewModel(IChartTradeViewModel viewModel)
		{
			if(viewModel is IChartPositionViewModel positionViewModel)
			{
				return new ChartPositionView(Context)
				{
					DataContext = positionViewModel
				};
			}

			if(viewModel is IChartPendingOrderViewModel pendingOrderViewModel)
			{
				return new ChartPendingOrderView(Context)
				{
					DataContext = pendingOrderViewModel
				};
			}

			// Any other IChartTradeViewModel implementation fails here instead of being silently
			// skipped.
			throw new ArgumentOutOfRangeException();
		}
	}
}
