using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// Asks the host for the values of an indicator series computed outside the sandbox.
    /// </summary>
    [Serializable]
    public class LoadIncomingIndicatorSeriesMessage : Message
    {
        public LoadIncomingIndicatorSeriesMessage()
            : base(MessageStrategyKind.Default)
        {
        }

        public string IndicatorSeriesIdentity { get; set; }
    }
}
