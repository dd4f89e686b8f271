using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// The whole data of a chart, replacing what is held.
    /// </summary>
    [Serializable]
    public class ReloadedChartSourceDataMessage : ChartSourceDataMessage
    {
        public override bool ContainsHistory => true;
    }
}
