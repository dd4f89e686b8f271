using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// Values of an incoming indicator series from StartIndex on.
    /// </summary>
    [Serializable]
    public class UpdatedIncomingIndicatorSeriesDataMessage : Message
    {
        public UpdatedIncomingIndicatorSeriesDataMessage()
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
        }

        public string IndicatorSeriesIdentity { get; set; }

        public int StartIndex { get; set; }

        public double[] Values { get; set; }
    }
}
