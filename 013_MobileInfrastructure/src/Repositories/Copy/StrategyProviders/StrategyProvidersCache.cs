/*
 * Keeps one shared instance per strategy provider id. Entries come from repository loads and from
 * created events, and update and delete events change those instances in place. Entries are only
 * added when absent, so the first instance stored for an id is the one every reader gets, and
 * later data is merged into it through Update. The whole cache is cleared whenever the copy
 * communicator reports not ready.
 */
using System;
using System.Collections.Concurrent;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
  [Export(InstanceKind.PerLifetimeScope, "Copy", typeof(IStrategyProvidersCache))]
  public class StrategyProvidersCache : IStrategyProvidersCache, IDisposable
  {
    private readonly ICopyCommunicator _copyCommunicator;
    private readonly IStrategyProviderStateEventsObserver _strategyProviderStateEventsObserver;

    private readonly ConcurrentDictionary<long, IStrategyProvider> _cache = new ConcurrentDictionary<long, IStrategyProvider>();

    public StrategyProvidersCache(ICopyCommunicator copyCommunicator, IStrategyProviderStateEventsObserver strategyProviderStateEventsObserver)
    {
      _copyCommunicator = copyCommunicator;
      _strategyProviderStateEventsObserver = strategyProviderStateEventsObserver;
      _copyCommunicator.IsReadyChanged += OnCopyCommunicatorIsReadyChanged;
      _strategyProviderStateEventsObserver.Created += AddIfNew;
      _strategyProviderStateEventsObserver.Updated += OnStrategyProviderStateUpdated;
      _strategyProviderStateEventsObserver.Deleted += OnStrategyProviderStateDeleted;
    }

    public void AddIfNew(IStrategyProvider strategyProvider)
    {
      // TryAdd leaves an existing entry untouched, so a second instance with the same id is
      // dropped rather than swapped in.
      _cache.TryAdd(strategyProvider.Id, strategyProvider);
    }

    public IStrategyProvider Get(long strategyProviderId)
    {
      if (!_cache.TryGetValue(strategyProviderId, out var strategyProvider))
        return null;

      return strategyProvider;
    }

    private void OnCopyCommunicatorIsReadyChanged()
    {
      // Only the transition to not ready clears the cache. Becoming ready leaves it empty until
      // later loads and created events fill it again.
      if (_copyCommunicator.IsNotReady())
        _cache.Clear();
    }

    private void OnStrategyProviderStateUpdated(IStrategyProvider strategyProvider)
    {
      ThreadAssert.IsMain();
      // Updates for ids that are not cached are ignored rather than added.
      Get(strategyProvider.Id)?.Update(strategyProvider);
    }

    private void OnStrategyProviderStateDeleted(long strategyProviderId)
    {
      ThreadAssert.IsMain();
      // A deleted provider stays in the cache and is marked deleted, so anyone already holding the
      // instance sees the status change.
      Get(strategyProviderId)?.SetDeletedStatus();
    }

    public void Dispose()
    {
      _copyCommunicator.IsReadyChanged -= OnCopyCommunicatorIsReadyChanged;
      _strategyProviderStateEventsObserver.Created -= AddIfNew;
      _strategyProviderStateEventsObserver.Updated -= OnStrategyProviderStateUpdated;
      _strategyProviderStateEventsObserver.Deleted -= OnStrategyProviderStateDeleted;
    }
  }
}
