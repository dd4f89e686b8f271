using System;

namespace dorlaTor.API.Internals
{
    /// <summary>
    /// A symbol with its current quote; its settings come from SymbolInfo.
    /// </summary>
    public interface Symbol : SymbolInfo
    {
        string Code { get; }

        double Bid { get; }

        double Ask { get; }

        double Spread { get; }

        double UnrealizedNetProfit { get; }

        double UnrealizedGrossProfit { get; }

        event Action<SymbolTickEventArgs> Tick;
    }
}
