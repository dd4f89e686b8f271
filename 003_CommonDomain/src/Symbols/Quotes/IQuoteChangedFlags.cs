/*
 * Records which quote fields changed and whether any did, and converts the result into a QuoteType
 * flag combination.
 */
namespace Common.Domain.Symbols.Quotes
{
    public interface IQuoteChangedFlags
    {
        bool WasBidChanged { get; }
        bool WasAskChanged { get; }
        bool WasHighChanged { get; }
        bool WasLowChanged { get; }
        bool WasOpenChanged { get; }

        bool WasAnyQuoteChanged { get; }

        QuoteType ToQuoteType();
    }
}
