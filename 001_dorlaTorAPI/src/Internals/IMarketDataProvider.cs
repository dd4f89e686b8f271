/*
 * Gives the algo its Bars, MarketData by symbol name, and new indicator series for a symbol and
 * timeframe.
 */
namespace dorlaTor.API.Internals
{
    public interface IMarketDataProvider
    {
        Bars GetBars();

        MarketData GetMarketData(string symbolName);

        IndicatorDataSeries CreateIndicatorSeries(string symbolName, TimeFrame timeFrame);
    }
}
