using Mobile.CrossDomain.ChartFrame;
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// Asks the host for (more) history of a symbol and period.
    /// </summary>
    [Serializable]
    public class LoadChartSourceHistoryMessage : Message
    {
        public LoadChartSourceHistoryMessage()
            : base(MessageStrategyKind.Default)
        {
        }

        public string SymbolName { get; set; }

        public ChartFramePeriodValue FramePeriod { get; set; }
    }
}
