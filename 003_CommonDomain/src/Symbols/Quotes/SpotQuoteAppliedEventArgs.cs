/*
 * Carries a symbol and the spot quote applied to it, both fixed at construction.
 */
namespace Common.Domain.Symbols.Quotes
{
  public class SpotQuoteAppliedEventArgs
  {
    public ISymbol SymbolModel { get; }

    public ISpotQuote SpotQuote { get; }

    public SpotQuoteAppliedEventArgs(ISymbol symbolModel, ISpotQuote spotQuote)
    {
      SymbolModel = symbolModel;
      SpotQuote = spotQuote;
    }
  }
}
