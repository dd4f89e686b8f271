/*
 * Kinds of daily change; Positive comes first, so it is this enum's default value.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public enum DailyChangeType
{
	Positive,
	Negative,
	Cache,
}
