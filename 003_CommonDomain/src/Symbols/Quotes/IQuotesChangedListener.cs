/*
 * Callback that receives the symbol and the flags showing which of its quotes changed.
 */
namespace Common.Domain.Symbols.Quotes
{
    public interface IQuotesChangedListener
    {
        void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags);
    }
}
