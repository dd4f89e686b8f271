/*
 * Exposes a QuotesUpdated event that carries one string.
 */
using System;

namespace Mobile.CrossDomain.Wrapper.Indicator
{
    public interface ISymbolsObserver
    {
        event Action<string> QuotesUpdated;

    }
}
