using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Symbols.Quotes.ValueSources
{
  /// <summary>
  /// Sign of the daily price deviation, invalidated on every quote change.
  /// </summary>
  public class DailyPriceDeviationSignValueSource : ValueSourcePerDependency<DeviationSign>, IQuotesChangedListener
  {
    public DailyPriceDeviationSignValueSource(ISymbol symbolModel, IPriceDeviationCalculationService priceDeviationCalculationService)
      : base(ThreadKind.Current)
    {
      _symbolModel = symbolModel;
      _priceDeviationCalculationService = priceDeviationCalculationService;

      _symbolModel.QuotesChangedEvent.AddListener(this, withInitEvent: true);
    }

    void IQuotesChangedListener.OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
    {
      Invalidate();
    }

    public override void Dispose()
    {
      // Removes the listener but does not call base.Dispose.
      _symbolModel.QuotesChangedEvent.RemoveListener(this);
    }

    private readonly ISymbol _symbolModel;
    private readonly IPriceDeviationCalculationService _priceDeviationCalculationService;
  }
}
