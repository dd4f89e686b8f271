/*
 * Contract for the orders tab. It exposes a UI-thread collection of order rows, a cancel-all
 * command with its visibility flag, a loading status and an order count, and it also takes the
 * title, badge and action button roles.
 */
using System;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
	public interface IOrdersTabViewModel : ITabViewModel, IViewModelWithRaisePropertyChanged,
		IAnalyticIdProvider, ITitleProvider, IActionButtonOwner, ITitleAndBadgeProvider, IDisposable
	{
		UIThreadCollection<IOrderViewModel> Items { get; }

		IMobileCommand CancelAllCommand { get; }

		ILoadingStatusViewModel LoadingStatusViewModel { get; }

		int OrdersCount { get; }

		bool IsCancelAllVisible { get; }
	}
}
