using System;
using Common.Domain.ChartSource;
using Mobile.CrossDomain.ChartFrame;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// Chart data of one symbol and period. ContainsHistory tells history-bearing replies (a
    /// history load or a reload) from live updates.
    /// </summary>
    [Serializable]
    public abstract class ChartSourceDataMessage : Message
    {
        protected ChartSourceDataMessage()
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
        }

        public string SymbolName { get; set; }

        public ChartFramePeriodValue FramePeriod { get; set; }

        public IChartSourceData Data { get; set; }

        public abstract bool ContainsHistory { get; }
    }
}
