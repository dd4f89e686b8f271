/*
 * Records which of the five quote fields changed in one update and turns that into a combined
 * QuoteType flag value.
 */
using System;

namespace Common.Domain.Symbols.Quotes
{
  public class QuoteChangedFlags : IQuoteChangedFlags
  {
    public Boolean WasBidChanged { get; set; }
    public Boolean WasAskChanged { get; set; }
    public Boolean WasHighChanged { get; set; }
    public Boolean WasLowChanged { get; set; }
    public Boolean WasOpenChanged { get; set; }

    public Boolean WasAnyQuoteChanged
    {
      get { return WasAskChanged || WasBidChanged || WasHighChanged || WasLowChanged || WasOpenChanged; }
    }

    public QuoteType ToQuoteType()
    {
      // Starts from an empty mask and ORs in one flag per changed field; for example, a change to
      // ask and low gives Ask | Low, and no change gives (QuoteType)0.
      var result = (QuoteType)0;

      if (WasAskChanged)
        result |= QuoteType.Ask;

      if (WasBidChanged)
        result |= QuoteType.Bid;

      if (WasHighChanged)
        result |= QuoteType.High;

      if (WasLowChanged)
        result |= QuoteType.Low;

      if (WasOpenChanged)
        result |= QuoteType.Open;

      return result;
    }
  }
}
