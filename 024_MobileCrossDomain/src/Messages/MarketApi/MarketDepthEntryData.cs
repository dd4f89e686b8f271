using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// One price level of an order book; Volume is in units.
    /// </summary>
    [Serializable]
    public class MarketDepthEntryData
    {
        public MarketDepthEntryData(double volume, double price)
        {
            Volume = volume;
            Price = price;
        }

        public double Volume { get; }

        public double Price { get; }
    }
}
