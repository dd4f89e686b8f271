namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// Raised after a symbol's quotes have been updated, with the fields that changed.
    /// </summary>
    public class AfterQuotesChangedEventArgs
    {
        public AfterQuotesChangedEventArgs(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            Symbol = symbol;
            QuoteChangedFlags = quoteChangedFlags;
        }

        public ISymbol Symbol { get; }
        public IQuoteChangedFlags QuoteChangedFlags { get; }
    }
}
