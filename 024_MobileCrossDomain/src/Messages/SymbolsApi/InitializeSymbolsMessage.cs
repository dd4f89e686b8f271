using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// Asks the host for the names of all symbols.
    /// </summary>
    [Serializable]
    public class InitializeSymbolsMessage : Message
    {
        public InitializeSymbolsMessage()
            : base(MessageStrategyKind.Default)
        {
        }
    }
}
