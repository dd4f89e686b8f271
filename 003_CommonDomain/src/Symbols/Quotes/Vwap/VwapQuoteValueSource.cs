/*
 * Computes the volume-weighted average price for a volume taken from one value source, over depth
 * items supplied by a second source. Invalidation of either input, or an update of the symbol,
 * invalidates this value. The two input sources are owned here: Dispose unhooks the handlers and
 * disposes both of them.
 */
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using System.Collections.Generic;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  public class VwapQuoteValueSource : ValueSourcePerDependency<Quote?>
  {
    public VwapQuoteValueSource(ISymbol symbolModel, IValueSourcePerDependency<IEnumerable<IMarketDepthItemModel>> marketDepthItemsValueSource,
      IValueSourcePerDependency<decimal?> volumeValueSource, IVwapCalculationService vwapCalculationService)
      : base(ThreadKind.NotImportant)
    {
      _symbolModel = symbolModel;
      _marketDepthItemsValueSource = marketDepthItemsValueSource;
      _volumeValueSource = volumeValueSource;
      _vwapCalculationService = vwapCalculationService;

      _volumeValueSource.Invalidated += OnVolumeValueSourceInvalidated;
      _marketDepthItemsValueSource.Invalidated += OnMarketDepthItemsValueSourceInvalidated;
      // A symbol update matters because the digits info passed to the calculation is read from the
      // symbol on each calculation.
      _symbolModel.Updated += OnSymbolModelUpdated;
    }

    private void OnSymbolModelUpdated()
    {
      Invalidate();
    }

    private void OnMarketDepthItemsValueSourceInvalidated()
    {
      Invalidate();
    }

    private void OnVolumeValueSourceInvalidated()
    {
      Invalidate();
    }

    protected override Quote? CalculateValue()
    {
      var volume = _volumeValueSource.Value;
      var marketDepthItems = _marketDepthItemsValueSource.Value;
      // Without a volume or a book there is no VWAP. Returning null here is what lets the fallback
      // source switch to the spot quote.
      if (!volume.HasValue || marketDepthItems == null)
        return null;

      return _vwapCalculationService.CalculateVwap(volume.Value, _symbolModel.DigitsInfo, marketDepthItems);
    }

    public override void Dispose()
    {
      _volumeValueSource.Invalidated -= OnVolumeValueSourceInvalidated;
      _marketDepthItemsValueSource.Invalidated -= OnMarketDepthItemsValueSourceInvalidated;
      _symbolModel.Updated -= OnSymbolModelUpdated;
      // In the chain the factory builds, this ends the depth subscription held by the items source
      // and releases the volume source.
      _volumeValueSource.Dispose();
      _marketDepthItemsValueSource.Dispose();

      base.Dispose();
    }

    private readonly ISymbol _symbolModel;
    private readonly IValueSourcePerDependency<IEnumerable<IMarketDepthItemModel>> _marketDepthItemsValueSource;
    private readonly IValueSourcePerDependency<decimal?> _volumeValueSource;
    private readonly IVwapCalculationService _vwapCalculationService;
  }
}
