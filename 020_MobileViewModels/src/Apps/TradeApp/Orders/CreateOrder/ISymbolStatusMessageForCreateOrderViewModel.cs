using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
	public interface ISymbolStatusMessageForCreateOrderViewModel : ISymbolStatusMessageViewModel
	{
	}
}
