using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.FromSmallDomain
{
    /// <summary>
    /// Asks the host for the trade history; the reply is AllHistoryDataMessage.
    /// </summary>
    [Serializable]
    public class GetHistoryMessage : Message
    {
        public GetHistoryMessage()
            : base(MessageStrategyKind.Default)
        {
        }
    }
}
