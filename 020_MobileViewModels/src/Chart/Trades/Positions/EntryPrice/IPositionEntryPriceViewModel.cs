/*
 * Entry price line of a position, adding UTC time, trade side, position details, UI-thread colours
 * and panel context. Unlike the pending order variant, it does not extend IDraggableObject.
 */
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Common.Domain;
using System;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
	public interface IPositionEntryPriceViewModel : ITradeEntryPriceViewModel
	{
		DateTime TimeInUtc { get; }
		TradeSide TradeSide { get; }

		IPositionDetailsViewModel PositionDetails { get; }
		IChartColorsForUIThreadViewModel ColorsViewModel { get; }
		IPanelContext PanelContext { get; }
	}
}
