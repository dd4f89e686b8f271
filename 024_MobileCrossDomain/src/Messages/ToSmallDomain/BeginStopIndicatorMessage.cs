using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain
{
    /// <summary>
    /// Asks the sandbox to stop the indicator; no message is handled after it.
    /// </summary>
    [Serializable]
    public class BeginStopIndicatorMessage : Message
    {
        public BeginStopIndicatorMessage()
            : base(MessageStrategyKind.StopHandling)
        {
        }
    }
}
