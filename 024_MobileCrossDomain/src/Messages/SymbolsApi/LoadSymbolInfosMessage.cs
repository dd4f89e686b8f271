using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// Asks the host for the settings of the named symbols.
    /// </summary>
    [Serializable]
    public class LoadSymbolInfosMessage : Message
    {
        public LoadSymbolInfosMessage()
            : base(MessageStrategyKind.Default)
        {
        }

        public string[] SymbolNames { get; set; }
    }
}
