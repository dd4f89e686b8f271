/*
 * The constructor sets only the ProcessableInDataMode strategy, so SymbolNames stays null until a
 * sender assigns it through its public setter.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// The names of all symbols.
    /// </summary>
    [Serializable]
    public class InitializedSymbolsDataMessage : Message
    {
        public InitializedSymbolsDataMessage()
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
        }

        public string[] SymbolNames { get; set; }
    }
}
