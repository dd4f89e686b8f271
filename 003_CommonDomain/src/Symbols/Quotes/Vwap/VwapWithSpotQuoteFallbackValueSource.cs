/*
 * Yields the VWAP for one side of the book, or the symbol's spot ask or bid when no VWAP is
 * available. _useSpotQuote records which path the last calculation took, so spot quote changes
 * invalidate only while the fallback is in use. It also invalidates on VWAP invalidation and
 * symbol updates, and it owns and disposes the VWAP source.
 */
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  public class VwapWithSpotQuoteFallbackValueSource : ValueSourcePerDependency<Quote?>
  {
    public VwapWithSpotQuoteFallbackValueSource(ISymbol symbolModel, IValueSourcePerDependency<Quote?> vwapQuoteValueSource,
      MarketDepthQuoteType marketDepthQuoteType) : base(ThreadKind.NotImportant)
    {
      _symbolModel = symbolModel;
      _vwapQuoteValueSource = vwapQuoteValueSource;
      _marketDepthQuoteType = marketDepthQuoteType;

      _vwapQuoteValueSource.Invalidated += OnVwapQuoteValueSourceInvalidated;

      _symbolModel.Updated += OnSymbolModelUpdated;
      _symbolModel.QuotesChanged += OnQuotesChanged;
    }

    private void OnVwapQuoteValueSourceInvalidated()
    {
      Invalidate();
    }

    private void OnQuotesChanged(QuoteType quoteType)
    {
      // Example: on the Ask side while on fallback, a change flagged Bid only is ignored, and one
      // whose flags include Ask invalidates. While the VWAP is in use, spot changes are ignored
      // because they do not feed the value.
      if (_useSpotQuote && quoteType.HasBitFlag(_marketDepthQuoteType.ToQuoteType()))
        Invalidate();
    }

    private void OnSymbolModelUpdated()
    {
      Invalidate();
    }

    protected override Quote? CalculateValue()
    {
      var vwap = _vwapQuoteValueSource.Value;
      if (!vwap.HasValue)
      {
        // The flag is set before returning, so the next quote change is judged by the path this
        // calculation took.
        _useSpotQuote = true;
        return _marketDepthQuoteType == MarketDepthQuoteType.Ask ? _symbolModel.Ask : _symbolModel.Bid;
      }
      _useSpotQuote = false;
      return vwap;
    }

    public override void Dispose()
    {
      _vwapQuoteValueSource.Invalidated -= OnVwapQuoteValueSourceInvalidated;
      _symbolModel.Updated -= OnSymbolModelUpdated;
      _symbolModel.QuotesChanged -= OnQuotesChanged;
      _vwapQuoteValueSource.Dispose();

      base.Dispose();
    }

    private readonly ISymbol _symbolModel;
    private readonly IValueSourcePerDependency<Quote?> _vwapQuoteValueSource;
    private readonly MarketDepthQuoteType _marketDepthQuoteType;
    private bool _useSpotQuote;
  }
}
