using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// History older than the data held, to insert in front of it.
    /// </summary>
    [Serializable]
    public class LoadedHistoryChartSourceDataMessage : ChartSourceDataMessage
    {
        public override bool ContainsHistory => true;
    }
}
