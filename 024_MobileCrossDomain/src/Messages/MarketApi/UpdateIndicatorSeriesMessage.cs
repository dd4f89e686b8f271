using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// Values the algo wrote to its output series since the last frame.
    /// </summary>
    [Serializable]
    public class UpdateIndicatorSeriesMessage : Message
    {
        public UpdateIndicatorSeriesMessage()
            : base(MessageStrategyKind.Default)
        {
        }

        public IndicatorSeriesData[] Data { get; set; }
    }
}
