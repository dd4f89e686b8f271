using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// New data at the end of a chart.
    /// </summary>
    [Serializable]
    public class UpdatedLiveChartSourceDataMessage : ChartSourceDataMessage
    {
        public override bool ContainsHistory => false;
    }
}
