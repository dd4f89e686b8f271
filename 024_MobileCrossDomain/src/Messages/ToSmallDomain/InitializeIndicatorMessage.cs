using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain
{
    /// <summary>
    /// Asks the sandbox to run the indicator's Initialize.
    /// </summary>
    [Serializable]
    public class InitializeIndicatorMessage : Message
    {
        public InitializeIndicatorMessage()
            : base(MessageStrategyKind.Default)
        {
        }
    }
}
