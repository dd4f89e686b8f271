using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.FromSmallDomain
{
    /// <summary>
    /// Asks the host for the account; the reply is InitializeAccountDataMessage.
    /// </summary>
    [Serializable]
    public class GetAccountMessage : Message
    {
        public GetAccountMessage()
            : base(MessageStrategyKind.Default)
        {
        }
    }
}
