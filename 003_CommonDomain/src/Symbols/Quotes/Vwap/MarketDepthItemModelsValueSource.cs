/*
 * Exposes a depth book's current items as a value source and keeps a depth subscription open for
 * the symbol. It subscribes at construction if the subscription manager is ready. It checks again
 * whenever readiness changes and subscribes if the manager reports ready. Updates and clears of
 * the book invalidate the value. Dispose unhooks all three handlers and ends the subscription.
 */
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using System.Collections.Generic;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  public class MarketDepthItemModelsValueSource : ValueSourcePerDependency<IEnumerable<IMarketDepthItemModel>>
  {
    public MarketDepthItemModelsValueSource(IMarketDepthSubscriptionManagerBase marketDepthSubscriptionManager, IMarketDepthItemsSource marketDepthModel, ISymbol symbolModel)
      : base(ThreadKind.NotImportant)
    {
      _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
      _symbolModel = symbolModel;
      _marketDepthModel = marketDepthModel;
      
      _marketDepthSubscriptionManager.IsReadyChanged += OnMarketDepthSubscriptionManagerIsReadyChanged;
      _marketDepthModel.MarketDepthUpdated += OnMarketDepthChanged;
      _marketDepthModel.MarketDepthCleared += OnMarketDepthCleared;

      SubscribeToMarketDepthIfReady();
    }

    protected override IEnumerable<IMarketDepthItemModel> CalculateValue()
    {
      // Returns the book's own sequence with no copy taken here, so readers see whatever the book
      // holds when they enumerate.
      return _marketDepthModel.MarketDepthItems;
    }

    public override void Dispose()
    {
      _marketDepthSubscriptionManager.IsReadyChanged -= OnMarketDepthSubscriptionManagerIsReadyChanged;
      _marketDepthModel.MarketDepthUpdated -= OnMarketDepthChanged;
      _marketDepthModel.MarketDepthCleared -= OnMarketDepthCleared;
      // The subscription is still null if the manager never became ready.
      _subscription?.Unsubscribe();

      base.Dispose();
    }

    private void OnMarketDepthCleared()
    {
      Invalidate();
    }

    private void OnMarketDepthChanged()
    {
      Invalidate();
    }

    private void SubscribeToMarketDepthIfReady()
    {
      if (_marketDepthSubscriptionManager.IsReady)
        _subscription = _marketDepthSubscriptionManager.Subscribe(_symbolModel);
    }

    /// <summary>
    /// A change to not ready does nothing here; only the ready state leads to a subscribe call.
    /// </summary>
    private void OnMarketDepthSubscriptionManagerIsReadyChanged()
    {
      SubscribeToMarketDepthIfReady();
    }

    private readonly IMarketDepthSubscriptionManagerBase _marketDepthSubscriptionManager;
    private readonly ISymbol _symbolModel;
    private ISubscription _subscription;
    private readonly IMarketDepthItemsSource _marketDepthModel;
  }
}
