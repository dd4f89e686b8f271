using Common.Domain.Symbols.Quotes;

namespace Common.Infrastructure.Server.ChartSource;

/// <summary>
///     Extracts current close price from a quote
/// </summary>
public interface IQuoteClosePriceProvider
{
    /// <summary>
    /// Returns false when no close price can be taken from the quotes.
    /// </summary>
    bool TryGetClosePrice(ISpotQuote spotQuote, ISymbolQuotes symbolQuotes, out decimal closePrice);
}
