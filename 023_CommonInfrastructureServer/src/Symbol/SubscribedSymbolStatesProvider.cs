/*
 * Tracks the symbols that currently have spot quotes subscribed and exposes a state for each one:
 * its name, trading sessions and schedule time zone. On SubscribedTo from the quote client, it
 * loads each new symbol's model from the symbol repository and records it in two dictionaries
 * keyed by id. On UnsubscribedFrom, it removes both entries and tells the model its quotes are
 * unsubscribed. When the repository stops being ready, pending loads are cancelled and both
 * dictionaries are cleared; when it becomes ready again, a fresh cancellation token is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Common.Infrastructure.Server.Symbol.Quotes;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(ISubscribedSymbolStatesProvider), typeof(SubscribedSymbolStatesProvider))]
    public sealed class SubscribedSymbolStatesProvider : ISubscribedSymbolStatesProvider, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SubscribedSymbolStatesProvider));

        private readonly IDevFailService _devFailService;
        private readonly IObsoleteTradingSessionsCalculator _obsoleteTradingSessionsCalculator;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        
        private readonly ISpotQuoteSubscriptionClient _spotQuoteSubscriptionClient;
        private readonly ISymbolRepository _symbolRepository;

        /// <summary>
        /// Null from the time the repository becomes not ready until it is ready again.
        /// OnSubscribedTo dereferences it only after checking that the repository is ready.
        /// </summary>
        [CanBeNull]
        private IPrivateCancellationToken _privateCancellationToken;

        /// <summary>
        /// States handed out to callers, keyed by symbol id and kept with the same keys as the
        /// model map below.
        /// </summary>
        private readonly IDictionary<long, SymbolInfoState> _subscribedSymbols
            = new Dictionary<long, SymbolInfoState>();
        
        /// <summary>
        /// Model for each subscribed id. It is used to flag the model on unsubscribe and to detect
        /// a second model instance for the same id.
        /// </summary>
        private readonly IDictionary<long, ISymbol> _symbolModelIdMap
            = new Dictionary<long, ISymbol>();

        public SubscribedSymbolStatesProvider(
            ISpotQuoteSubscriptionClient spotQuoteSubscriptionClient,
            ISymbolRepository symbolRepository,
            IObsoleteTradingSessionsCalculator obsoleteTradingSessionsCalculator,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IDevFailService devFailService)
        {
            _spotQuoteSubscriptionClient = spotQuoteSubscriptionClient;
            _symbolRepository = symbolRepository;
            _obsoleteTradingSessionsCalculator = obsoleteTradingSessionsCalculator;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _devFailService = devFailService;

            _privateCancellationToken = _privateCancellationTokenFactory.Create();
            _symbolRepository.IsReadyChanged += OnSymbolRepositoryIsReadyChanged;
            _spotQuoteSubscriptionClient.UnsubscribedFrom += OnUnsubscribingFrom;
            _spotQuoteSubscriptionClient.SubscribedTo += OnSubscribedTo;
        }

        /// <summary>
        /// Returns the dictionary's value collection itself, not a snapshot, so later subscribe or
        /// unsubscribe changes show through it.
        /// </summary>
        public IEnumerable<SymbolInfoState> GetSubscribedSymbolStates() => _subscribedSymbols.Values;

        private void OnSymbolRepositoryIsReadyChanged()
        {
            if (_symbolRepository.IsReady)
            {
                _privateCancellationToken = _privateCancellationTokenFactory.Create();
                return;
            }
            
            // Cancels the token given to loads started in OnSubscribedTo, then drops it.
            _privateCancellationToken?.Cancel();
            _privateCancellationToken = null;
            _subscribedSymbols.Clear();

            // Every tracked model is flagged as unsubscribed before the map is emptied.
            _symbolModelIdMap.ForEach(pair => pair.Value.SetQuotesUnsubscribed());
            _symbolModelIdMap.Clear();
        }

        private void OnSubscribedTo(IEnumerable<long> symbolIds)
        {
            if (_symbolRepository.IsNotReady())
            {
                _logger.Warn(
                    $"Symbol Ids: {string.Join(", ", symbolIds)} will not be subscribed because _symbolRepository is not ready");
                return;
            }

            // Ids already tracked are skipped, but entries are added only when each load
            // completes. If the same id appears twice in one batch, for example [5, 5], both loads
            // start, and the check inside the callback stops the second add.
            foreach (var symbolId in symbolIds.Where(symbolId => !_subscribedSymbols.ContainsKey(symbolId)))
            {
                _symbolRepository.GetSymbolModelById(
                        symbolId,
                        cancellationToken: _privateCancellationToken.NotNull().PublicToken)
                    .OnSuccess(r =>
                    {
                        var symbolModel = r.SymbolModel;

                        // If the id was tracked meanwhile, nothing is added. A different model
                        // instance for the same id is reported through the dev-fail service.
                        if (_symbolModelIdMap.TryGetValue(symbolId, out var symbol))
                        {
                            if (!ReferenceEquals(symbol, symbolModel))
                            {
                                _devFailService.FailIfNeeded(
                                    $"[CTXM-5812] There are two different models for requested symbols id {symbolId}. " +
                                    $"Old model: {symbol.Name} [{symbol.GetHashCode()}], UtcLastUpdateTime: {symbol.UtcLastUpdateTime}; " +
                                    $"Received model: {symbolModel} [{symbolModel.GetHashCode()}], UtcLastUpdateTime: {symbolModel.UtcLastUpdateTime}");
                            }

                            return;
                        }

                        // Both dictionaries get the entry together, keeping their keys aligned.
                        // Dictionary.Add would throw on a duplicate key, which the check above
                        // prevents only while the maps stay aligned.
                        _subscribedSymbols.Add(symbolId, GetSymbolInfoState(symbolModel));
                        _symbolModelIdMap.Add(symbolId, symbolModel);
                    });
            }
        }

        private void OnUnsubscribingFrom(IEnumerable<long> symbolIds)
        {
            foreach (var symbolId in symbolIds)
            {
                if (_symbolModelIdMap.TryGetValue(symbolId, out var symbol))
                {
                    symbol.SetQuotesUnsubscribed();
                }

                // Remove on a missing key does nothing, so ids that were never tracked are
                // ignored.
                _symbolModelIdMap.Remove(symbolId);
                _subscribedSymbols.Remove(symbolId);
            }
        }

        private SymbolInfoState GetSymbolInfoState(ISymbol symbol) =>
            new SymbolInfoState(symbol.Name, GetMarketSessions(symbol), symbol.ScheduleTimeZone);

        /// <summary>
        /// A symbol with null TradeSessions yields an empty sequence. The Select is deferred, so
        /// sessions are converted only when the sequence is enumerated.
        /// </summary>
        [NotNull]
        private IEnumerable<MarketSession> GetMarketSessions([NotNull] ISymbol symbol) =>
            symbol.TradeSessions?.Select(interval => ConvertToSession(symbol, interval)) ?? Enumerable.Empty<MarketSession>();

        /// <summary>
        /// The calculator converts the interval's start and end seconds to times of day in the
        /// context of the symbol.
        /// </summary>
        private MarketSession ConvertToSession([NotNull] ISymbol symbol, [NotNull] ISymbolTradingInterval interval) =>
            new MarketSession(
                _obsoleteTradingSessionsCalculator.ConvertSecondsToTimeOfDay(symbol, interval.StartSecond),
                _obsoleteTradingSessionsCalculator.ConvertSecondsToTimeOfDay(symbol, interval.EndSecond));

        public void Dispose()
        {
            _symbolRepository.IsReadyChanged -= OnSymbolRepositoryIsReadyChanged;
            _spotQuoteSubscriptionClient.UnsubscribedFrom -= OnUnsubscribingFrom;
            _spotQuoteSubscriptionClient.SubscribedTo -= OnSubscribedTo;
            // Only cancels pending loads; the dictionaries are left as they are.
            _privateCancellationToken?.Cancel();
        }
    }
}
