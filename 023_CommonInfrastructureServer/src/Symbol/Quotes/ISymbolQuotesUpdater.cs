/*
 * Applies a spot quote to a writable symbol model and returns IQuoteChangedFlags that describe the
 * resulting change.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;

namespace Common.Infrastructure.Server.Symbol.Quotes;

public interface ISymbolQuotesUpdater
{
    IQuoteChangedFlags UpdateQuote(IWritableSymbol writableSymbolModel, ISpotQuote spotQuote);
}
