/*
 * Identifies the trade app's tabs with explicit numeric values from 0 to 6.
 */
namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs;

public enum TradeTabs
{
	Watchlists = 0,
	Positions = 1,
	Orders = 2,
	PriceAlerts = 3,
	History = 4,
	Transactions = 5,
	Bonuses = 6,
}
