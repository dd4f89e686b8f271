/*
 * Quote updating service with EnsureInitialized, an event raised before a spot quote is applied,
 * and an event raised after quotes change.
 */
using System;

namespace Common.Domain.Symbols.Quotes
{
    public interface IQuotesUpdatingService
    {
        void EnsureInitialized();

        event Action<ISpotQuote> BeforeQuotesChanged;
        event Action<AfterQuotesChangedEventArgs> AfterQuotesChanged;
    }
}
