using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// Values of an outgoing indicator series from Index on.
    /// </summary>
    [Serializable]
    public class IndicatorSeriesData
    {
        public string SeriesName { get; set; }

        public int Index { get; set; }

        public double[] Values { get; set; }
    }
}
