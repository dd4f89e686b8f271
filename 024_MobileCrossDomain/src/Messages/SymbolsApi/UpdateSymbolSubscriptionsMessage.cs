using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// Asks the host to stream quotes of the named symbols.
    /// </summary>
    [Serializable]
    public class UpdateSymbolSubscriptionsMessage : Message
    {
        public UpdateSymbolSubscriptionsMessage()
            : base(MessageStrategyKind.Default)
        {
        }

        public string[] SymbolsToSubscribe { get; set; }
    }
}
