using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// Settings of the symbols the host could load.
    /// </summary>
    [Serializable]
    public class LoadedSymbolInfosDataMessage : Message
    {
        public LoadedSymbolInfosDataMessage()
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
        }

        public SymbolInfoData[] SymbolInfos { get; set; }
    }
}
