using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.FromSmallDomain
{
    /// <summary>
    /// The sandbox created the algo instance.
    /// </summary>
    [Serializable]
    public class InstanceCreatedMessage : Message
    {
        public InstanceCreatedMessage()
            : base(MessageStrategyKind.Default)
        {
        }
    }
}
