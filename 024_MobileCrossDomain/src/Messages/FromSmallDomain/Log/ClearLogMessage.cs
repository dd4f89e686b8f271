using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.FromSmallDomain.Log
{
    /// <summary>
    /// The algo's log was cleared.
    /// </summary>
    [Serializable]
    public class ClearLogMessage : Message
    {
        public ClearLogMessage()
            : base(MessageStrategyKind.Default)
        {
        }
    }
}
