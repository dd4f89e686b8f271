/*
 * Single exported factory that hands out a new daily change or daily sign value source for a
 * symbol, all sharing one calculation service. Every returned source registers a listener on the
 * symbol, so the caller owns it and must dispose it to unregister.
 */
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Quotes.ValueSources
{
  [Export(InstanceKind.Single, typeof(IPriceDeviationValueSourceFactory))]
  public class PriceDeviationValueSourceFactory : IPriceDeviationValueSourceFactory
  {
    public PriceDeviationValueSourceFactory(IPriceDeviationCalculationService priceDeviationCalculationService)
    {
      _priceDeviationCalculationService = priceDeviationCalculationService;
    }

    public IValueSourcePerDependency<PriceDeviation?> CreateDailyChange(ISymbol symbol)
    {
      // Nothing is cached, so two calls for one symbol give two sources and two listeners.
      return new DailyChangeValueSource(symbol, _priceDeviationCalculationService);
    }

    public IValueSourcePerDependency<DeviationSign> CreateDailyPriceDeviationSign(ISymbol symbol)
    {
      return new DailyPriceDeviationSignValueSource(symbol, _priceDeviationCalculationService);
    }

    private readonly IPriceDeviationCalculationService _priceDeviationCalculationService;
  }
}
