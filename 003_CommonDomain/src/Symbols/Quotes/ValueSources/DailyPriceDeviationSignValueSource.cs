/*
 * Supplies the sign of the bid's move from the day's open as positive, negative or zero. It
 * listens to the symbol's quotes from construction, invalidates on every quote change and unhooks
 * itself in Dispose.
 */
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Symbols.Quotes.ValueSources
{
  public class DailyPriceDeviationSignValueSource : ValueSourcePerDependency<DeviationSign>, IQuotesChangedListener
  {
    public DailyPriceDeviationSignValueSource(ISymbol symbolModel, IPriceDeviationCalculationService priceDeviationCalculationService)
      : base(ThreadKind.NotImportant)
    {
      _symbolModel = symbolModel;
      _priceDeviationCalculationService = priceDeviationCalculationService;

      _symbolModel.QuotesChangedEvent.AddListener(this, verifyListenerIsUnique: true);
    }

    /// <summary>
    /// It is implemented explicitly, so this handler is reachable only through the listener
    /// interface.
    /// </summary>
    void IQuotesChangedListener.OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
    {
      Invalidate();
    }

    /// <summary>
    /// Zero also while the bid or the day's open is not known.
    /// </summary>
    protected override DeviationSign CalculateValue()
    {
      var bid = _symbolModel.Bid;
      var open = _symbolModel.Open;
      if (bid == null || open == null)
      {
        return DeviationSign.Zero;
      }

      // Only the sign of the deviation is used. Example: 0.0050 gives Positive, -0.0050 gives
      // Negative, and 0 gives Zero.
      var deviation = _priceDeviationCalculationService.CalculateAbsoluteDeviation(bid.Value.Value, open.Value);
      if (deviation > 0)
      {
        return DeviationSign.Positive;
      }

      return deviation < 0 ? DeviationSign.Negative : DeviationSign.Zero;
    }

    public override void Dispose()
    {
      // Removing the listener stops further invalidations from the symbol.
      _symbolModel.QuotesChangedEvent.RemoveListener(this);
    }

    private readonly ISymbol _symbolModel;
    private readonly IPriceDeviationCalculationService _priceDeviationCalculationService;
  }
}
