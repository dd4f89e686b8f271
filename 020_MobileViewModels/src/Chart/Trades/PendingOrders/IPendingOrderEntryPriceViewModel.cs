/*
 * Entry price line of a pending order, draggable through IDraggableObject. It adds trade side,
 * details, panel context, colours, an order validity flag and an order colour typed as
 * ProtectionColor.
 */
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Common.Domain;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public interface IPendingOrderEntryPriceViewModel : ITradeEntryPriceViewModel, IDraggableObject
	{
		TradeSide TradeSide { get; }
		IPendingOrderDetailsViewModel PendingOrderDetails { get; }
		IPanelContext PanelContext { get; }
		IChartColorsForUIThreadViewModel ColorsViewModel { get; }
		bool IsValidOrder { get; }
		ProtectionColor OrderColor { get; }
	}
}
