/*
 * Single exported factory that builds the VWAP-with-fallback chain for a symbol, size and side.
 * Its two entry points differ only in where the book and its subscription come from: either the
 * live repository and subscription manager, or the cached ones. Both end in CreateValueSource.
 * That method wires the items source, size-to-volume source, VWAP source and fallback source in
 * that order, each wrapping the one before it.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.MarketDepth.Cached;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  [Export(InstanceKind.Single, typeof(IVwapWithSpotQuoteFallbackValueSourceFactory))]
  public class VwapWithSpotQuoteFallbackValueSourceFactory : IVwapWithSpotQuoteFallbackValueSourceFactory
  {
    public VwapWithSpotQuoteFallbackValueSourceFactory(
      IMarketDepthSubscriptionManager marketDepthSubscriptionManager,
      IMarketDepthRepository marketDepthRepository,
      IMarketDepthCachedSubscriptionManager marketDepthCachedSubscriptionManager,
      IMarketDepthCachedRepository marketDepthCachedRepository,
      IConvertSizeToVolumeValueSourceFactory convertSizeToVolumeValueSourceFactory,
      IVwapCalculationService vwapCalculationService)
    {
      _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
      _marketDepthCachedSubscriptionManager = marketDepthCachedSubscriptionManager;
      _marketDepthCachedRepository = marketDepthCachedRepository;
      _marketDepthRepository = marketDepthRepository;
      _convertSizeToVolumeValueSourceFactory = convertSizeToVolumeValueSourceFactory;
      _vwapCalculationService = vwapCalculationService;
    }

    public IValueSourcePerDependency<Quote?> CreateWithLiveSubscription(
      ISymbol symbolModel,
      Size size,
      MarketDepthQuoteType marketDepthQuoteType
    )
    {
      // The book for this symbol and side comes from the live repository and is paired below with
      // the live subscription manager.
      var marketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(symbolModel, marketDepthQuoteType);
      return CreateValueSource(symbolModel, size, _marketDepthSubscriptionManager, marketDepthModel, marketDepthQuoteType);
    }

    public IValueSourcePerDependency<Quote?> CreateWithCachedSubscription(ISymbol symbolModel, Size size,
      MarketDepthQuoteType marketDepthQuoteType)
    {
      // Same chain, but the book and the subscription manager both come from the cached
      // counterparts.
      var marketDepthModel = _marketDepthCachedRepository.GetMarketDepthForSymbol(symbolModel, marketDepthQuoteType);
      return CreateValueSource(symbolModel, size, _marketDepthCachedSubscriptionManager, marketDepthModel, marketDepthQuoteType);
    }

    private IValueSourcePerDependency<Quote?> CreateValueSource(ISymbol symbolModel, Size size,
      IMarketDepthSubscriptionManagerBase marketDepthSubscriptionManager, IMarketDepthItemsSource marketDepthItemsSource, MarketDepthQuoteType marketDepthQuoteType)
    {
      // The items source opens the depth subscription as soon as its manager is ready, so
      // construction alone can start a subscription.
      var marketDepthItemsValueSource = new MarketDepthItemModelsValueSource(marketDepthSubscriptionManager, marketDepthItemsSource, symbolModel);
      var sizeToVolumeValueSource = _convertSizeToVolumeValueSourceFactory.Create(symbolModel, size);
      // The VWAP source takes ownership of both inputs and disposes them with itself.
      var vwapQuoteValueSource = new VwapQuoteValueSource(symbolModel, marketDepthItemsValueSource, sizeToVolumeValueSource, _vwapCalculationService);
      // The caller gets only the outermost source. Disposing it disposes the VWAP source and,
      // through that, the items and volume sources, so a single Dispose call releases the whole
      // chain and its subscription.
      return new VwapWithSpotQuoteFallbackValueSource(symbolModel, vwapQuoteValueSource, marketDepthQuoteType);
    }

    private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
    private readonly IMarketDepthCachedSubscriptionManager _marketDepthCachedSubscriptionManager;
    private readonly IMarketDepthCachedRepository _marketDepthCachedRepository;
    private readonly IMarketDepthRepository _marketDepthRepository;
    private readonly IConvertSizeToVolumeValueSourceFactory _convertSizeToVolumeValueSourceFactory;
    private readonly IVwapCalculationService _vwapCalculationService;
  }
}
