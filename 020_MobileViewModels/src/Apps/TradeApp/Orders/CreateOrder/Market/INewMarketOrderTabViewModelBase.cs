/*
 * Common type for new market order tabs, adding only disposal to the tab contract.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
	public interface INewMarketOrderTabViewModelBase : INewOrderTabViewModel, IDisposable
	{
	}
}
