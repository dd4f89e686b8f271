/*
 * A symbol status message for order creation that also has to be disposed.
 */
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
	public interface ISymbolStatusMessageForCreateOrderViewModel : ISymbolStatusMessageViewModel, IDisposable
	{
	}
}
