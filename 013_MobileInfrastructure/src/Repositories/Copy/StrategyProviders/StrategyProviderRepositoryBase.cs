/*
 * Base for repositories that keep a paged collection of strategy providers, backed by the shared
 * cache and the loader. Subclasses supply each page through LoadStrategyProviders. LoadMoreAsync
 * merges every page into the cache, keeping one instance per id, and appends providers not yet
 * listed to the public map. A session cancellation token is linked into every request and is
 * cancelled whenever the loader goes not ready or the collection is refreshed, so loads from an
 * older session come back as failures. When the loader becomes ready again, the map is cleared and
 * the first page is loaded anew.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Repositories.Multimids;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
  public abstract class StrategyProviderRepositoryBase : ReadyStatusWrapper, IStrategyProviderRepositoryBase
  {
    private readonly IStrategyProviderLoader _strategyProviderLoader;
    private readonly IStrategyProvidersCache _strategyProvidersCache;
    private readonly RepositoryItemsDictionary<long, IStrategyProvider> _strategyProvidersMap;
    private readonly IStrategyProviderStateEventsObserver _strategyProviderStateEventsObserver;

    private bool _isLoading;
    /// <summary>
    /// The token is stored apart from its source, so it can still be read after FailAllRequests
    /// disposes the source and sets it to null.
    /// </summary>
    private CancellationToken _sessionCancellationToken;
    private CancellationTokenSource _sessionCancellationTokenSource;

    protected abstract Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadStrategyProviders(CancellationToken token);

    protected StrategyProviderRepositoryBase(IStrategyProviderLoader strategyProviderLoader,
                                             IStrategyProvidersCache strategyProvidersCache,
                                             IStrategyProviderStateEventsObserver strategyProviderStateEventsObserver)
        : base(strategyProviderLoader)
    {
      _strategyProviderLoader = strategyProviderLoader;
      _strategyProvidersCache = strategyProvidersCache;
      _strategyProviderStateEventsObserver = strategyProviderStateEventsObserver;
      _strategyProvidersMap = new RepositoryItemsDictionary<long, IStrategyProvider>(x => x.Id);

      _sessionCancellationTokenSource = new CancellationTokenSource();
      _sessionCancellationToken = _sessionCancellationTokenSource.Token;
      _strategyProviderLoader.Ready += OnStrategyProviderLoaderReady;
      _strategyProviderLoader.NotReady += OnStrategyProviderLoaderNotReady;

      _strategyProviderStateEventsObserver.Updated += OnStrategyProviderUpdated;
    }

    public IRepositoryItems<IStrategyProvider> StrategyProviders => _strategyProvidersMap;
    public bool IsLoading
    {
      get => _isLoading;
      // Every assignment raises IsLoadingChanged, even when the value does not change.
      private set
      {
        _isLoading = value;
        IsLoadingChanged.Raise();
      }
    }

    public async Task<IStrategyProvider> TryGetAsync(long id)
    {
      var result = await GetStrategyProviderOrNullAsync(id, _sessionCancellationToken);
      return result.IsSuccess ? result.Value : null;
    }

    /// <summary>
    /// The lookup runs in order: it fails while the loader is not ready, then returns the cached
    /// instance if there is one, and only then loads remotely. A successful load that yields null
    /// is returned as a success holding null, which is distinct from Fail.
    /// </summary>
    public async Task<TryResult<IStrategyProvider>> GetStrategyProviderOrNullAsync(long strategyProviderId, CancellationToken cancellationToken)
    {
      ThreadAssert.IsMain();
      if (!_strategyProviderLoader.IsReady)
        return TryResult.Fail<IStrategyProvider>();

      var strategyProviderFromCache = _strategyProvidersCache.Get(strategyProviderId);
      if (strategyProviderFromCache != null)
        return TryResult.From(strategyProviderFromCache);

      // The linked source ends the request on either the caller's cancellation or a session reset.
      // The using statement disposes it once the method completes.
      using var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(_sessionCancellationToken, cancellationToken);
      var token = tokenSource.Token;
      var loadResult = await _strategyProviderLoader.LoadAsync(strategyProviderId, token).HandleCancellation();
      // The null-conditional check also covers a null loadResult coming out of HandleCancellation.
      if (token.IsCancellationRequested || loadResult?.IsSuccess != true)
        return TryResult.Fail<IStrategyProvider>();

      var loadedStrategyProvider = loadResult.Value;
      if (loadedStrategyProvider == null)
        return TryResult.From((IStrategyProvider)null);

      // The cache is checked again because the same id may have been cached while the load was
      // awaited. In that case the existing instance is updated and returned, so callers keep
      // sharing a single object per id.
      var providerInCache = _strategyProvidersCache.Get(loadedStrategyProvider.Id);
      if (providerInCache == null)
      {
        _strategyProvidersCache.AddIfNew(loadedStrategyProvider);
        return TryResult.From(loadedStrategyProvider);
      }

      providerInCache.Update(loadedStrategyProvider);
      return TryResult.From(providerInCache);
    }

    /// <summary>
    /// Returns false without touching the map when the loader is not ready, the request is
    /// cancelled, or the load fails. IsLoading is cleared on both the failure path and the success
    /// path.
    /// </summary>
    public async Task<bool> LoadMoreAsync(CancellationToken cancellationToken)
    {
      ThreadAssert.IsMain();
      if (!_strategyProviderLoader.IsReady)
        return false;

      using var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(_sessionCancellationToken, cancellationToken);
      IsLoading = true;
      var token = tokenSource.Token;
      var result = await LoadStrategyProviders(token);
      if (token.IsCancellationRequested || result == null || !result.IsSuccess)
      {
        IsLoading = false;
        return false;
      }

      var loadedStrategyProviders = result.Value;
      var newStrategyProviders = new List<IStrategyProvider>();
      foreach (var loadedStrategyProvider in loadedStrategyProviders)
      {
        var providerInCache = _strategyProvidersCache.Get(loadedStrategyProvider.Id);
        if (providerInCache == null)
        {
          _strategyProvidersCache.AddIfNew(loadedStrategyProvider);
          providerInCache = loadedStrategyProvider;
        }
        else
        {
          providerInCache.Update(loadedStrategyProvider);
        }

        // PrepareStrategyProvider runs for every loaded provider, including ones already in the
        // map. Only providers whose id is not yet a key in the map are queued for appending.
        PrepareStrategyProvider(providerInCache);
        if (!_strategyProvidersMap.ContainsKey(loadedStrategyProvider.Id))
          newStrategyProviders.Add(providerInCache);
      }

      _strategyProvidersMap.AddRange(newStrategyProviders);
      // The count passed on is the size of the loaded page, which includes providers that were
      // already in the map.
      OnLoadMoreAsyncCompleted(loadedStrategyProviders.Count);

      IsLoading = false;
      return true;
    }

    public event Action IsLoadingChanged;

    protected void RemoveStrategyProviderById(long id)
    {
      _strategyProvidersMap.RemoveByKey(id);
    }

    protected void AddStrategyProvider(IStrategyProvider strategyProvider)
    {
      _strategyProvidersMap.Add(strategyProvider);
    }

    protected virtual void PrepareStrategyProvider(IStrategyProvider provider)
    {}

    protected virtual void OnLoadMoreAsyncCompleted(int loadedStrategyProvidersCount)
    {}

    private void OnStrategyProviderUpdated(IStrategyProvider strategyProvider)
    {
      // Only Stopped reaches the subclass hook. Started, Pending and Copied are ignored, and any
      // other status throws inside the observer's event handler.
      switch (strategyProvider.Status)
      {
        case StrategyProviderStatus.Started:
        case StrategyProviderStatus.Pending:
        case StrategyProviderStatus.Copied:
          break;
        case StrategyProviderStatus.Stopped:
          OnStrategyProviderStopped(strategyProvider);
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    protected virtual void OnStrategyProviderStopped(IStrategyProvider strategyProvider)
    {
    }

    protected void DeleteStrategyProviderFromCollection(long deletedStrategyProviderId)
    {
      _strategyProvidersMap.RemoveByKey(deletedStrategyProviderId);
    }

    private void OnStrategyProviderLoaderNotReady()
    {
      FailAllRequests();
    }

    /// <summary>
    /// This runs as an event handler, so the refresh task is awaited here and its result is not
    /// passed back to whoever raised the event.
    /// </summary>
    protected virtual async void OnStrategyProviderLoaderReady()
    {
      await RefreshStrategyProvidersCollection();
    }

    /// <summary>
    /// The order matters. The old session is cancelled first so its pending loads return failure. A
    /// fresh token then exists before LoadMoreAsync links to it, and clearing the map lets the
    /// first page rebuild it.
    /// </summary>
    protected async Task<bool> RefreshStrategyProvidersCollection()
    {
      FailAllRequests();
      RecreateSessionCancellationTokenSource();
      _strategyProvidersMap.Clear();
      return await LoadMoreAsync(CancellationToken.None);
    }

    private void RecreateSessionCancellationTokenSource()
    {
      _sessionCancellationTokenSource = new CancellationTokenSource();
      _sessionCancellationToken = _sessionCancellationTokenSource.Token;
    }

    private void FailAllRequests()
    {
      // The null-conditional call makes a second call harmless, as happens when NotReady is
      // followed by a refresh. Until a new source is created, the field keeps the cancelled token,
      // so any request started in between ends as a failure.
      _sessionCancellationTokenSource?.CancelAndDispose();
      _sessionCancellationTokenSource = null;
    }

    public override void Dispose()
    {
      // Handlers are detached before outstanding requests are cancelled and the base object is
      // disposed.
      _strategyProviderLoader.Ready -= OnStrategyProviderLoaderReady;
      _strategyProviderLoader.NotReady -= OnStrategyProviderLoaderNotReady;
      _strategyProviderStateEventsObserver.Updated -= OnStrategyProviderUpdated;

      FailAllRequests();
      base.Dispose();
    }
  }
}
