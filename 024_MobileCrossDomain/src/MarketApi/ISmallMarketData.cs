using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.MarketApi
{
    /// <summary>
    /// The market data of one default symbol.
    /// </summary>
    public interface ISmallMarketData : MarketData
    {
    }
}
