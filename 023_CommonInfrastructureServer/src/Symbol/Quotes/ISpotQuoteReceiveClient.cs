/*
 * Publishes incoming spot quotes through an event and reports whether a first quote has arrived.
 */
using System;
using Common.Domain.Symbols.Quotes;

namespace Common.Infrastructure.Server.Symbol.Quotes;

public interface ISpotQuoteReceiveClient
{
    event Action<ISpotQuote> QuoteReceived;

    bool WasFirstQuoteReceived { get; }
}
