/*
 * Keeps one symbol's chart data for one frame period, seeding it from the cache provider and then
 * reloading from a symbol model that derived classes turn into initial and history loads.
 * Initialize fills Data from the cache, starts ReloadAsync and subscribes to the symbol
 * repository's readiness changes, so each readiness change restarts loading. Every load first
 * resolves the symbol by name, turns a disabled or missing symbol into a failed result, and
 * otherwise delegates to OnInitialLoad or OnHistoryLoad. Completion handlers update Data, the
 * cache, HasMoreHistory and Error, and clear IsLoading. One cancellation token is shared by the
 * current reload and any history loads that follow it.
 */
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Chart.ChartSource;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Common.Infrastructure.Server.ChartSource.Cache;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using System;

namespace Common.Infrastructure.Server.ChartSource
{
    public abstract class ChartSourceOriginWithSymbolModelBase<TData> : ChartSourceOriginBase, IChartSourceOrigin, IDisposable, IIsReadyChangedListener where TData : class, IChartSourceData
    {
        /// <summary>
        /// Reads the cached series in Initialize and is overwritten with each successful initial
        /// load.
        /// </summary>
        private readonly IChartSourceCacheProvider _cacheProvider;
        private readonly ISymbolRepository _symbolRepository;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        /// <summary>
        /// Null before the first reload and after cancellation or Dispose; LoadHistoryAsync refuses
        /// to run while it is null or cancelled.
        /// </summary>
        private IPrivateCancellationToken _cancellationToken;

        protected ChartSourceOriginWithSymbolModelBase(string symbolName, ChartFramePeriod framePeriod, TData internalData, IChartSourceCacheProvider cacheProvider, ISymbolRepository symbolRepository, IFactory<IChartSourceOrigin, Domain.Chart.ChartSource.IChartSourceToken> chartSourceTokenFactory, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(symbolName, framePeriod, chartSourceTokenFactory)
        {
            Data = internalData;
            _cacheProvider = cacheProvider;
            _symbolRepository = symbolRepository;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public abstract void InvokeCommand(Domain.Chart.ChartSource.IChartSourceCommand command);

        /// <summary>
        /// Subclasses fetch the first block of data here; the completion path replaces Data with
        /// the returned LoadedData.
        /// </summary>
        protected abstract IPromise<ChartSourcePromiseResult> OnInitialLoad(Domain.Symbols.ISymbol symbolModel, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Subclasses fetch older data here; the completion path passes the returned LoadedData to
        /// Data.InsertRange.
        /// </summary>
        protected abstract IPromise<ChartSourcePromiseResult> OnHistoryLoad(Domain.Symbols.ISymbol symbolModel, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Called with false right after an initial load fills Data, before IsInitialLoaded becomes
        /// true.
        /// </summary>
        protected abstract void OnLiveDataUpdate(bool isNewBar);

        #region Base members

        protected virtual bool IsReadyToLoad => _symbolRepository.IsReady;
        protected TData Data { get; }
        /// <summary>
        /// Becomes true only when the last initial or history load inserted at least one item. A
        /// load that inserts nothing stops further history requests until the next reload.
        /// </summary>
        public bool HasMoreHistory { get; private set; }
        public int Count => Data.Count;

        public event Action<int> HistoryLoaded;
        public event Action<int, bool> LiveDataUpdated;

        public virtual void Initialize()
        {
            // A non-null cached series is shown at once, while the reload below runs.
            var savedData = _cacheProvider.LoadCache<TData>(SymbolName, FramePeriod);
            if (savedData != null)
            {
                Data.Clear();
                Data.AddRange(savedData);
            }
            ReloadAsync();
            // Subscribed only after the first reload has been started.
            _symbolRepository.IsReadyChangedEvent.AddListener(this, true);
        }

        public void ReloadAsync()
        {
            // Resets Error, HasMoreHistory and IsInitialLoaded and cancels any running load, so a
            // load already in flight cannot be mistaken for the new one.
            TryCancelLoading();
            // When the repository is not ready, TryCancelLoading has already set IsLoading to
            // false; the readiness listener starts the reload later.
            if (!IsReadyToLoad)
                return;
            IsLoading = true;

            _cancellationToken = _privateCancellationTokenFactory.Create();
            _symbolRepository
                .GetSymbolModelByName(SymbolName, _cancellationToken.PublicToken)
                .ContinueWith(
                    result =>
                    {
                        // A disabled symbol becomes a SymbolDisabled failure without calling the
                        // subclass loader.
                        if (!result.SymbolModel.IsEnabled)
                            return Promise.WithResult(ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.SymbolDisabled));

                        return OnInitialLoad(result.SymbolModel, _cancellationToken.SystemThreadingToken);
                    },
                    result =>
                    {
                        // Failure to get the symbol is mapped to SymbolNotFound or Unknown by
                        // ChartSourcePromiseResult.CreateFailed.
                        return ChartSourcePromiseResult.CreateFailed(result.Error);
                    })
                .OnCompleted(result =>
                {
                    OnInitialLoaded(result);
                    // SetErrorIfNeeded runs after OnInitialLoaded has set Error, so an override
                    // sees the state left by the base handling.
                    SetErrorIfNeeded(result);
                    IsLoading = false;
                });
        }

        public void LoadHistoryAsync()
        {
            // History is fetched only after a finished, successful initial load with no error,
            // while more history may exist and the reload's token is still live.
            if (IsLoading)
                return;
            if (!IsInitialLoaded)
                return;
            if (!IsReadyToLoad)
                return;
            if (!HasMoreHistory)
                return;
            if (Error != null)
                return;
            if (_cancellationToken == null)
                return;
            if (_cancellationToken.IsCanceled)
                return;

            IsLoading = true;

            _symbolRepository
                .GetSymbolModelByName(SymbolName, _cancellationToken.PublicToken)
                .ContinueWith(
                    result =>
                    {
                        if (!result.SymbolModel.IsEnabled)
                            return Promise.WithResult(ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.SymbolDisabled));

                        return OnHistoryLoad(result.SymbolModel, _cancellationToken.SystemThreadingToken);
                    },
                    result =>
                    {
                        return ChartSourcePromiseResult.CreateFailed(result.Error);
                    })
                .OnCompleted(result =>
                {
                    OnHistoryLoaded(result);
                    SetErrorIfNeeded(result);
                    IsLoading = false;
                });
        }

        public Domain.TrendBars.DateTimeKey GetOpenTimeByIndex(int index)
            => Data.GetOpenTimeByIndex(index);

        public int GetIndexByOpenTime(Domain.TrendBars.DateTimeKey openTime, bool estimate)
            => Data.GetIndexByOpenTime(openTime, estimate);
        #endregion

        #region IIsReadyChangedListener

        /// <summary>
        /// Any readiness change, to ready or to not ready, restarts loading; when not ready, the
        /// reload only cancels and resets state.
        /// </summary>
        void IIsReadyChangedListener.OnIsReadyChanged(IReadyStatusProvider sender)
        {
            ReloadAsync();
        }

        #endregion

        private void TryCancelLoading()
        {
            Error = null;
            HasMoreHistory = false;
            IsInitialLoaded = false;
            // Leaves IsLoading true only when a new load can start; ReloadAsync sets it again
            // right after.
            IsLoading = IsReadyToLoad;
            TryCancelToken();
        }

        protected virtual void SetErrorIfNeeded(ChartSourcePromiseResult result)
        { }

        private void OnInitialLoaded(ChartSourcePromiseResult result)
        {
            if (!result.Succeed)
            {
                // A failed result without an error object still sets a non-null Error, which
                // blocks LoadHistoryAsync.
                Error = result.Error ?? Domain.Chart.ChartSource.UnknownChartSourceError.Instance;
                return;
            }

            // The cache gets the freshly loaded data before it is copied into Data.
            _cacheProvider.UpdateCache(SymbolName, FramePeriod, result.LoadedData);

            Data.Clear();
            var insertedCount = Data.AddRange(result.LoadedData);
            HasMoreHistory = insertedCount > 0;
            // IsInitialLoaded is still false here, so any RaiseLiveDataUpdated called from this
            // override raises no event.
            OnLiveDataUpdate(false);
            IsInitialLoaded = true;
        }

        private void OnHistoryLoaded(ChartSourcePromiseResult result)
        {
            if (!result.Succeed)
            {
                Error = result.Error ?? Domain.Chart.ChartSource.UnknownChartSourceError.Instance;
                return;
            }

            // For example, a history load that inserts 0 items sets HasMoreHistory to false and
            // raises HistoryLoaded with 0.
            var insertedCount = Data.InsertRange(result.LoadedData);
            HasMoreHistory = insertedCount > 0;
            HistoryLoaded.Raise(insertedCount);
        }

        protected void OnLiveDataUpdated(TData liveData, bool isNewBar)
        {
            // Empty updates are dropped, so listeners are not notified of a zero-item append.
            if (liveData.Count == 0)
                return;
            RaiseLiveDataUpdated(Data.AddRange(liveData), isNewBar);
        }

        protected void RaiseLiveDataUpdated(int updatedCount, bool isNewBar)
        {
            // Live updates are suppressed until the first initial load succeeds and after every
            // reload reset.
            if (!IsInitialLoaded)
                return;
            LiveDataUpdated.Raise(updatedCount, isNewBar);
        }

        private void TryCancelToken()
        {
            // Returns early when there is no token, so repeated calls from reload and Dispose are
            // harmless.
            if (_cancellationToken == null)
                return;
            _cancellationToken.Cancel();
            _cancellationToken = null;
        }

        public virtual void Dispose()
        {
            // The listener is removed before cancelling, so a late readiness change cannot start a
            // new load on a disposed source.
            _symbolRepository.IsReadyChangedEvent.RemoveListener(this);
            TryCancelToken();
        }
    }
}
