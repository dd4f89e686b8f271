/*
 * A fixed order book level built from price and volume in units; Volume truncates toward zero, so
 * 2.7 units gives 2.
 */
namespace Mobile.CrossDomain.MarketApi.MarketDepth
{
    using dorlaTor.API;

    public class SmallMarketDepthEntry : MarketDepthEntry
    {
        public SmallMarketDepthEntry(double volume, double price)
        {
            VolumeInUnits = volume;
            Price = price;
        }

        public long Volume => (long)VolumeInUnits;
        public double VolumeInUnits { get; }
        public double Price { get; }
    }
}
