/*
 * Tracks a settable market order command and reports completion through a flag and a parameterless
 * CommandDone event.
 */
using System;
using Common.Domain.Trading;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    public interface IMarketOrderCommandListener : IDisposable
    {
        bool IsCommandComplete { get; }

        IMarketOrderCommand Command { get; set; }

        event Action CommandDone;
    }
}
