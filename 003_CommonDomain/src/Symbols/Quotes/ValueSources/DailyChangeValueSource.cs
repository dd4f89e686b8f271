/*
 * Supplies the symbol's daily change: the bid measured against the day's open, in pips and in
 * percent. It registers itself as a quotes listener on construction and treats every quote change
 * as invalidating the cached value. CalculateValue then builds the pair through the shared
 * calculation service. Dispose removes the listener before the base cleanup runs.
 */
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Symbols.Quotes.ValueSources
{
  public class DailyChangeValueSource : ValueSourcePerDependency<PriceDeviation?>, IQuotesChangedListener
  {
    public DailyChangeValueSource(ISymbol symbolModel, IPriceDeviationCalculationService priceDeviationCalculationService)
      : base(ThreadKind.NotImportant)
    {
      _symbolModel = symbolModel;
      _priceDeviationCalculationService = priceDeviationCalculationService;
      _symbolModel.QuotesChangedEvent.AddListener(this, verifyListenerIsUnique: true);
    }

    public void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
    {
      // The flags are ignored, so any quote change invalidates, not only a change of bid.
      Invalidate();
    }

    /// <summary>
    /// Bid against the day's open; null until both are known.
    /// </summary>
    protected override PriceDeviation? CalculateValue()
    {
      var bid = _symbolModel.Bid;
      var open = _symbolModel.Open;
      if (bid == null || open == null)
      {
        return null;
      }

      // Both figures use the bid's decimal value. Pips also need the symbol's pip size; percent
      // does not.
      return new PriceDeviation(
        _priceDeviationCalculationService.CalculatePriceDeviationInPips(bid.Value.Value, open.Value, _symbolModel.DigitsInfo.PipSize),
        _priceDeviationCalculationService.CalculatePriceDeviationInPercentage(bid.Value.Value, open.Value));
    }

    public override void Dispose()
    {
      // Without this removal the symbol would keep invalidating a disposed source.
      _symbolModel.QuotesChangedEvent.RemoveListener(this);

      base.Dispose();
    }

    private readonly IPriceDeviationCalculationService _priceDeviationCalculationService;
    private readonly ISymbol _symbolModel;
  }
}
