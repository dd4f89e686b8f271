/*
 * Caches expected buy and sell margins per symbol as promises keyed by size, and batches new size
 * requests to the calculation service. Each new key goes into both the cache map and a pending
 * map, which share one ResponsePerSize object. The deferred event then sends the pending keys, one
 * call per symbol and size kind, and completes the shared promises from the reply; sizes the
 * server leaves out are failed. The cache is emptied when readiness is lost or when credentials or
 * leverage change. A single symbol is dropped on a filled deal or a symbol-change event, and
 * ExpectedMarginsChanged is raised only when something was actually removed.
 */
namespace Common.Infrastructure.Server.Symbol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Domain.Account;
    using Common.Domain.Application.Ready;
    using Common.Domain.Connection;
    using Common.Domain.Promises;
    using Common.Domain.Sizes;
    using Common.Domain.Symbols;
    using Common.Domain.Symbols.Promises;
    using Common.Domain.User;
    using Common.ViewModels.Symbols;
    using Core.Connection.Protobuf.Common.Extensions;
    using Core.Connection.Protobuf.Server.Common;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Connection;
    using Core.Framework.Extension.Extensions;
    using Core.Framework.Extension.Threading;
    using Symbol;

    [Export(InstanceKind.Single, typeof(IExpectedMarginRepository))]
    public class ExpectedMarginRepository : ReadyStatusWrapper, IExpectedMarginRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ExpectedMarginRepository");

        private readonly IServerCommunicator _communicator;
        private readonly ICurrentCredentialsProvider _currentCredentialsProvider;
        private readonly IDeferredEvent _deferredEvent;
        private readonly IExpectedMarginCalculationService _expectedMarginCalculationService;
        /// <summary>
        /// Promises handed out to callers, by symbol id and then by size kind and normalised key.
        /// Entries stay after their request completes and leave only through RemoveSymbolFromMap or
        /// ClearCache.
        /// </summary>
        private readonly Dictionary<long, RequestMaps> _symbolExpectedMarginsMap = new Dictionary<long, RequestMaps>();
        /// <summary>
        /// Sizes waiting for the next flush. It holds the same ResponsePerSize objects as the cache
        /// map, so completing a pending entry completes the cached promise too.
        /// OnDeferredEventRaised clears it after every flush.
        /// </summary>
        private readonly Dictionary<long, RequestMaps> _symbolSizesReadyForRequestMap = new Dictionary<long, RequestMaps>();
        private readonly ISymbolRepository _symbolRepository;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public ExpectedMarginRepository(IServerCommunicator communicator, ICurrentCredentialsProvider currentCredentialsProvider,
                                        ITradingAccountInfoRepository tradingAccountInfoRepository,
                                        IDeferredEventsFactory deferredEventsFactory,
                                        IExpectedMarginCalculationService expectedMarginCalculationService,
                                        ISymbolRepository symbolRepository)
            : base(communicator, symbolRepository, tradingAccountInfoRepository)
        {
            _expectedMarginCalculationService = expectedMarginCalculationService;

            // CacheRequest calls RaiseIfNeeded on this half-second deferred event.
            // OnDeferredEventRaised then sends every size that has built up in the pending map by
            // then.
            _deferredEvent = deferredEventsFactory.Create(0.5.Seconds());
            _deferredEvent.Raised += OnDeferredEventRaised;
            _communicator = communicator;
            _currentCredentialsProvider = currentCredentialsProvider;
            _symbolRepository = symbolRepository;
            _tradingAccountInfo = tradingAccountInfoRepository.TradingAccountInfo;
            _currentCredentialsProvider.CurrentCredentialsChanged += OnCredentialsChanged;
            _tradingAccountInfo.LeverageChanged += OnTradingAccountInfoLeverageChanged;
            _communicator.RegisterCallback<ProtoSymbolHasChangesEvent>(OnSymbolHasChangedEvent);
            _communicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
        }

        public IPromise<GetExpectedMarginResult> GetExpectedMarginAsync(ISymbol symbol, Size size)
        {
            // Only the volume is checked here, whatever the size kind. At or above the proto money
            // limit, the caller gets an already completed failure, and nothing is cached or sent.
            if (size.Volume >= ProtoMoneyToLongExtensions.MaxProtoMoney)
            {
                var promise = Promise.WithResult(GetExpectedMarginResult.CreateFailure());
                return promise;
            }

            return GetExpectedMarginAsync(size, symbol.Id);
        }

        public event Action ExpectedMarginsChanged;

        private void UpdateState()
        {
            // Runs from OnBeforeIsReadyChangedRaised, so the cache is already empty when listeners
            // see the new status. ExpectedMarginsChanged is not raised on this path.
            if (!IsReady)
            {
                ClearCache();
            }
        }

        protected override void OnBeforeIsReadyChangedRaised()
        {
            UpdateState();
        }

        private void OnProtoExecutionEvent(ProtoExecutionEvent protoExecutionEvent, string cmdId)
        {
            // A missing deal gives null through the null-conditional, which is not equal to
            // Filled, so only filled deals invalidate the symbol.
            var dealExecutionStatus = protoExecutionEvent.Deal?.DealStatus == ProtoDealStatus.Filled;
            if (dealExecutionStatus)
            {
                // The removal waits for the symbol lookup to succeed. If the lookup fails, the
                // cached margins for that symbol stay.
                _symbolRepository.GetSymbolModelById(protoExecutionEvent.Deal.SymbolId, PublicCancellationToken.None).OnSuccess(r => RemoveSymbolFromMap(r.SymbolModel));
            }
        }

        private void OnSymbolHasChangedEvent(ProtoSymbolHasChangesEvent protoSymbolHasChangesEvent, string cmdId)
        {
            // A change event can carry several symbol ids, and each resolved symbol is dropped
            // from the cache separately.
            _symbolRepository.GetSeveralSymbolModelsByIds(protoSymbolHasChangesEvent.SymbolId, PublicCancellationToken.None).OnSuccess(r => r.SymbolModels.ForEach(RemoveSymbolFromMap));
        }

        private void RemoveSymbolFromMap(ISymbol symbol)
        {
            // Only the cache map is touched. A size still pending for this symbol is sent anyway
            // and completes the promise callers already hold.
            var expectedMarginWasCached = _symbolExpectedMarginsMap.Remove(symbol.Id);
            if (expectedMarginWasCached)
            {
                ExpectedMarginsChanged.Raise();
            }
        }

        private void OnTradingAccountInfoLeverageChanged(ITradingAccountInfo trader, decimal leverage)
        {
            // Drops every symbol at once. Listeners are notified only if at least one symbol was
            // cached.
            var cacheChanged = ClearCache();
            if (cacheChanged)
            {
                ExpectedMarginsChanged.Raise();
            }
        }

        private void OnCredentialsChanged()
        {
            var cacheChanged = ClearCache();
            if (cacheChanged)
            {
                ExpectedMarginsChanged.Raise();
            }
        }

        /// <summary>
        /// Writes the server's and the client's keys, one tab-indented value per line, before
        /// logging the mismatch as an error.
        /// </summary>
        private static void LogError(CalculateExpectedMarginsResult result, ICollection<decimal> requestedVolumeOrStakes, DomainSizeKind kind)
        {
            var responseSet = string.Join("\r\n", result.ExpectedMargins.Select(response => "\t" + response.VolumeOrStake));
            var requestSet = string.Join("\r\n", requestedVolumeOrStakes.Select(value => "\t" + value));
            _logger.Info($"Size kind: {kind}");
            _logger.Info("Server keys:\r\n" + responseSet);
            _logger.Info("Client keys:\r\n" + requestSet);
            _logger.Error("Server and client has different size sets");
        }

        private IPromise<GetExpectedMarginResult> GetExpectedMarginAsync(Size size, long symbolId)
        {
            // Both maps get an entry for the symbol here even when the key is already cached. An
            // empty pending entry is harmless because the flush skips empty kinds.
            var sizeMap = _symbolExpectedMarginsMap.GetOrCreateItem(symbolId);
            var toSendSizeMap = _symbolSizesReadyForRequestMap.GetOrCreateItem(symbolId);

            switch (size.Kind)
            {
                case DomainSizeKind.LotOrUnit:
                    return CacheRequest(size.Volume, size, sizeMap.ByVolume, toSendSizeMap.ByVolume);

                case DomainSizeKind.Stake:
                    return CacheRequest(size.Stake, size, sizeMap.ByStake, toSendSizeMap.ByStake);

                default:
                    // Any other size kind throws to the caller instead of returning a failed
                    // promise.
                    throw new ArgumentOutOfRangeException("Kind");
            }
        }

        /// <summary>
        /// Reports whether anything was removed, so callers raise ExpectedMarginsChanged only on a
        /// real change. The pending map is left alone.
        /// </summary>
        private bool ClearCache()
        {
            if (_symbolExpectedMarginsMap.Count == 0)
            {
                return false;
            }

            _symbolExpectedMarginsMap.Clear();
            return true;
        }

        private IPromise<GetExpectedMarginResult> CacheRequest(decimal key, Size size, IDictionary<decimal, ResponsePerSize> sizeMap, IDictionary<decimal, ResponsePerSize> toSendSizeMap)
        {
            // Normalising through the proto money round trip makes sizes that convert to the same
            // proto amount share one entry and one promise.
            var protoKey = key.ToProtoMoney().ToMoneyFromCents();

            // A cache hit returns the existing promise, which may already be completed.
            if (sizeMap.TryGetValue(protoKey, out var r))
            {
                return r.Promise;
            }

            // After a cache clear, a size can still be pending. Its promise is put back into the
            // cache so no second request is queued for the same key.
            if (toSendSizeMap.TryGetValue(protoKey, out r))
            {
                sizeMap[protoKey] = r;
                return r.Promise;
            }

            r = new ResponsePerSize
            {
                Size = size,
                Promise = new Promise<GetExpectedMarginResult>(PublicCancellationToken.None)
            };

            // The same object goes into both maps; this sharing is what lets a flush answer
            // callers that got their promise from the cache.
            sizeMap[protoKey] = r;
            toSendSizeMap[protoKey] = r;

            _deferredEvent.RaiseIfNeeded();

            return r.Promise;
        }

        private void OnDeferredEventRaised()
        {
            // Nothing modifies the pending map inside this loop, so iterating its keys while
            // reading it by index is fine.
            foreach (var symbolId in _symbolSizesReadyForRequestMap.Keys)
            {
                var marginCache = _symbolSizesReadyForRequestMap[symbolId];

                if (marginCache.ByStake.Keys.Count > 0)
                {
                    // The lambdas capture this symbol's dictionaries, which stay usable after the
                    // Clear below. On failure, every promise in that batch completes with a
                    // failure.
                    _expectedMarginCalculationService.CalculateByStakesAsync(marginCache.ByStake.Keys, symbolId)
                                                     .OnSuccess(r => OnSuccessCalculate(r, marginCache.ByStake))
                                                     .OnFailure(r => marginCache.ByStake.Values.ForEach(response => response.Promise.RaiseCompleted(GetExpectedMarginResult.CreateFailure())));
                }

                if (marginCache.ByVolume.Keys.Count > 0)
                {
                    _expectedMarginCalculationService.CalculateByVolumesAsync(marginCache.ByVolume.Keys, symbolId)
                                                     .OnSuccess(r => OnSuccessCalculate(r, marginCache.ByVolume))
                                                     .OnFailure(r => marginCache.ByVolume.Values.ForEach(response => response.Promise.RaiseCompleted(GetExpectedMarginResult.CreateFailure())));
                }
            }

            // Only the pending map is cleared. The cache keeps the same promises, so later
            // requests for these sizes get the completed results.
            _symbolSizesReadyForRequestMap.Clear();
        }

        private static void OnSuccessCalculate(CalculateExpectedMarginsResult result, Dictionary<decimal, ResponsePerSize> promisesMap)
        {
            // Matches server entries to requested keys by VolumeOrStake, compared as decimals.
            var serverKeysSet = result.ExpectedMargins.Select(em => em.VolumeOrStake).ToArray();
            var clientKeysSet = promisesMap.Keys.ToArray();

            // Except gives set differences. The queries are lazy and are enumerated again for the
            // check and for failing the missing keys.
            var serverOnly = serverKeysSet.Except(clientKeysSet);
            var clientOnly = clientKeysSet.Except(serverKeysSet);

            if (serverOnly.Any() || clientOnly.Any())
            {
                // First() cannot throw because a flush only sends kinds with at least one key.
                // Every entry in one dictionary has the same kind.
                var kind = promisesMap.Values.First().Size.Kind;
                LogError(result, promisesMap.Keys, kind);
            }

            foreach (var response in result.ExpectedMargins)
            {
                // Sizes the server did not return are failed below; extra server sizes are
                // ignored.
                if (promisesMap.TryGetValue(response.VolumeOrStake, out var responsePerSize))
                {
                    responsePerSize.Promise.RaiseCompleted(GetExpectedMarginResult.CreateSuccess(GetExpectedMargin(response, responsePerSize.Size)));
                }
            }

            // For example, if 1.5 and 2 were requested and only 2 came back, 1.5 is completed here
            // with a failure.
            foreach (var missingKey in clientOnly)
            {
                promisesMap[missingKey].Promise.RaiseCompleted(GetExpectedMarginResult.CreateFailure());
            }
        }

        /// <summary>
        /// Builds the size from the server's value. For lots or units it reuses the lot size of the
        /// first request that created this entry.
        /// </summary>
        private static ExpectedMargin GetExpectedMargin(ExpectedMarginResponse response, Size size)
        {
            switch (size.Kind)
            {
                case DomainSizeKind.LotOrUnit:
                    return new ExpectedMargin(Size.FromVolume(response.VolumeOrStake, size.LotSize), response.BuyMargin, response.SellMargin);

                case DomainSizeKind.Stake:
                    return new ExpectedMargin(Size.FromStake(response.VolumeOrStake), response.BuyMargin, response.SellMargin);

                default:
                    throw new ArgumentOutOfRangeException("Kind");
            }
        }

        /// <summary>
        /// Detaches every handler hooked in the constructor, so none of them is called after
        /// disposal.
        /// </summary>
        public override void Dispose()
        {
            _deferredEvent.Raised -= OnDeferredEventRaised;
            _currentCredentialsProvider.CurrentCredentialsChanged -= OnCredentialsChanged;
            _tradingAccountInfo.LeverageChanged -= OnTradingAccountInfoLeverageChanged;
            _communicator.UnregisterCallback<ProtoSymbolHasChangesEvent>(OnSymbolHasChangedEvent);
            _communicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
            _deferredEvent.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// One promise shared by every caller asking for the same symbol, kind and normalised key,
        /// together with the size of the first such request.
        /// </summary>
        private class ResponsePerSize
        {
            public Promise<GetExpectedMarginResult> Promise;
            public Size Size;
        }

        /// <summary>
        /// The per-kind dictionaries are created lazily on first access, so a symbol asked only by
        /// volume never allocates a stake map.
        /// </summary>
        private class RequestMaps
        {
            private Dictionary<decimal, ResponsePerSize> _byStake;
            private Dictionary<decimal, ResponsePerSize> _byVolume;

            public Dictionary<decimal, ResponsePerSize> ByVolume => _byVolume ?? (_byVolume = new Dictionary<decimal, ResponsePerSize>());

            public Dictionary<decimal, ResponsePerSize> ByStake => _byStake ?? (_byStake = new Dictionary<decimal, ResponsePerSize>());
        }
    }
}
