/*
 * Direction of a spark chart; Neutral comes first, so it is the enum's default value.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;

public enum SparkChartDirectionType
{
	Neutral,
	Positive,
	Negative,
}
