/*
 * Asset exchanger that may not be usable yet. Callers read CanExchange, IsFaulted and a nullable
 * ExchangeRate, listen on ChangedEvent for changes, and dispose it when done. GetRelatedSymbols
 * returns its symbols as a promise, and GetTroubleshootingState returns its state as a string.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers.Defer
{
    public interface IDeferExchanger : IDisposable
    {
        bool CanExchange { get; }
        IEvent<IDeferExchangerChangedListener> ChangedEvent { get; }
        decimal? ExchangeRate { get; }
        bool IsFaulted { get; }

        decimal Exchange(decimal value);
        IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbols();

        string GetTroubleshootingState();
    }
}
