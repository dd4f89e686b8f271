/*
 * Market depth fed bid and ask entry arrays, with an explicit RaiseUpdated call.
 */
using dorlaTor.API;

namespace Mobile.CrossDomain.MarketApi.MarketDepth
{
    public interface ISmallMarketDepth:dorlaTor.API.MarketDepth
    {
        void Update (MarketDepthEntry[] bidEntries, MarketDepthEntry[] askEntries);

        void RaiseUpdated();
    }
}
