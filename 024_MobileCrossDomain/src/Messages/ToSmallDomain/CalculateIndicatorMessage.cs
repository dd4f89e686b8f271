using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain
{
    /// <summary>
    /// Asks the sandbox to calculate the indicator over the bars not yet calculated.
    /// </summary>
    [Serializable]
    public class CalculateIndicatorMessage : Message
    {
        public CalculateIndicatorMessage()
            : base(MessageStrategyKind.Default)
        {
        }
    }
}
