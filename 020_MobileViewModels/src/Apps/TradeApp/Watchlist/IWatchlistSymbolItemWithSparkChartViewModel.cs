/*
 * Watchlist row with a spark chart. It adds bid and ask quotes, which may be absent, with their
 * trend directions and a trade-enabled flag. It also has navigation commands for the overview, the
 * full-screen chart, buy and sell, plus a daily deviation text, a positions count and the chart
 * model.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IWatchlistSymbolItemWithSparkChartViewModel : IWatchlistSymbolItemViewModelBase
{
	Quote? Bid { get; }
	Quote? Ask { get; }
	TrendDirection AskDirection { get; }
	TrendDirection BidDirection { get; }
	bool IsTradeEnabled { get; }
	INavigationCommand ShowSymbolOverviewCommand { get; }
	INavigationCommand ShowFullScreenChartCommand { get; }
	string DailyDeviationText { get; }
	int PositionsCount { get; }
	ISparkChartViewModel ChartViewModel { get; }
	INavigationCommand SellCommand { get; }
	INavigationCommand BuyCommand { get; }
}
