using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain
{
    /// <summary>
    /// Asks the sandbox to create the algo instance.
    /// </summary>
    [Serializable]
    public class CreateInstanceMessage : Message
    {
        public CreateInstanceMessage()
            : base(MessageStrategyKind.Default)
        {
        }
    }
}
