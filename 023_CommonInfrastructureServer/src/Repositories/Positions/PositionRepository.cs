/*
 * Keeps an in-memory, id-keyed set of trading positions in step with server messages. When the
 * server connection becomes ready, all state is cleared and loading starts. The full position list
 * from the ready-trades provider is then translated and added, and any execution events queued
 * meanwhile are replayed. After that the trailing stop-loss and margin sources start and the
 * repository reports ready. From then on, execution events open, update or close positions,
 * guarded by update timestamps, while trailing stop-loss and margin events patch fields of known
 * positions and raise change events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    /// <summary>
    /// Registered as a single instance under three interfaces, so every consumer of any of them
    /// shares this one repository and its state.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IPositionRepository), typeof(IFrontendRepository<IPosition>), typeof(IPositionRepositoryWithProtoEvent))]
    public class PositionRepository : ReadyStatusProviderBase, IPositionRepositoryWithProtoEvent
    {
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PositionRepository");

        /// <summary>
        /// Resolved on first use, which happens only when an execution event carries a deal with
        /// close-position details.
        /// </summary>
        private readonly Lazy<IProtoDealToDealTranslator> _dealTranslator;

        /// <summary>
        /// Maps a position id to the id of the order that opened it. Entries are added only when an
        /// execution event opens a new position; positions loaded from the trade list get none.
        /// Entries are removed when the position closes and all are dropped by Clear.
        /// </summary>
        private readonly Dictionary<long, long> _openOrderIdMap = new Dictionary<long, long>();

        private readonly IProtoMarginChangedEventSource _marginChangedEventSource;
        /// <summary>
        /// Execution events that arrive while not ready, kept with their command id in arrival
        /// order and replayed once the trade list has been added.
        /// </summary>
        private readonly List<Tuple<string, ProtoExecutionEvent>> _pendingProtoExecutionEvents = new List<Tuple<string, ProtoExecutionEvent>>();

        private readonly IProtoReadyTradesListProvider _protoReadyTradesListProvider;

        /// <summary>
        /// Holds the live positions keyed by position id; every lookup in this class goes through
        /// it.
        /// </summary>
        private readonly IRepositoryDomainObjectsDictionary<IPosition> _positions;

        /// <summary>
        /// Second channel for the same notifications as PositionUpdated; RaisePositionUpdated fires
        /// both.
        /// </summary>
        private readonly SimpleEvent<PositionUpdatedArgs> _positionUpdatedEvent = new SimpleEvent<PositionUpdatedArgs>();

        /// <summary>
        /// Last server time seen per position in trailing stop-loss events, used only to log
        /// out-of-order events. Emptied when a new trade list arrives and by Clear.
        /// </summary>
        private readonly Dictionary<long, DateTime> _previousTrailingSlChangedEventTimes = new Dictionary<long, DateTime>();

        private readonly IServerCommunicator _serverCommunicator;

        private readonly IProtoTrailingSLChangedEventSource _trailingStopLossChangedEventSource;

        private readonly Lazy<IProtoPositionToPositionTranslator> _translator;

        /// <summary>
        /// True from the moment the server becomes ready until the trade list has been translated
        /// and applied.
        /// </summary>
        private bool _isLoading;
        #endregion

        #region Constructors

        /// <summary>
        /// Subscribes to every source at construction, so events can arrive before any caller
        /// touches the repository; Dispose removes the same subscriptions.
        /// </summary>
        public PositionRepository(
            IServerCommunicator serverCommunicator,
            Lazy<IProtoPositionToPositionTranslator> translator,
            Lazy<IProtoDealToDealTranslator> dealTranslator,
            IProtoTrailingSLChangedEventSource trailingStopLossChangedEventSource,
            IProtoMarginChangedEventSource marginChangedEventSource,
            IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory,
            IProtoReadyTradesListProvider protoReadyTradesListProvider) : base(ThreadKind.Main)
        {
            _serverCommunicator = serverCommunicator;
            _translator = translator;
            _dealTranslator = dealTranslator;
            _trailingStopLossChangedEventSource = trailingStopLossChangedEventSource;
            _marginChangedEventSource = marginChangedEventSource;
            _protoReadyTradesListProvider = protoReadyTradesListProvider;

            // The dictionary comes from a factory so that it also serves as the IRepositoryItems
            // exposed by Positions and Items.
            _positions = repositoryDomainObjectsDictionaryFactory.Create<IPosition>();

            // Execution events enter through a handler that queues them while the repository is
            // not ready.
            _serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEventReceived);
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;

            _trailingStopLossChangedEventSource.PositionChanged += OnTrailingStopLossChanged;
            _marginChangedEventSource.PositionChanged += OnProtoMarginChangedEventReceived;

            // This handler is what finishes loading and turns the repository ready.
            _protoReadyTradesListProvider.TradesReceived += OnProtoReadyTradesReceived;
        }

        #endregion

        #region Properties

        public ISimpleEvent<PositionUpdatedArgs> PositionUpdatedEvent => _positionUpdatedEvent;

        #endregion

        #region IPositionRepository Members

        public event Action<IPosition, Quote> PositionClosedByStopLoss;
        public event Action<IPosition, Quote> PositionClosedByTakeProfit;

        public event Action<PositionClosedArgs> PositionClosed;

        public event Action PositionsListReceived;

        public event Action IsLoadingChanged;

        public event Action<IPosition> PositionOpened;

        /// <summary>
        /// IsLoadingChanged is raised only on a real change, so repeated ready notifications do not
        /// produce duplicate events.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public IRepositoryItems<IPosition> Positions => _positions;
        #endregion

        #region IFrontendRepository<IPosition> Members

        public event Action<IReadOnlyCollection<IPosition>> PreviewPositionsAdded;

        /// <summary>
        /// Returns null for unknown ids and for positions that came from the trade list rather than
        /// from an open execution event. The position must not be null, because its Id is read
        /// directly.
        /// </summary>
        public long? GetOpenOrderId(IPosition position)
        {
            ThreadAssert.IsMain();

            if (_openOrderIdMap.TryGetValue(position.Id, out var openOrderId))
            {
                return openOrderId;
            }

            return null;
        }
        #endregion

        #region IPositionRepository Members

        /// <summary>
        /// Returns null rather than throwing when the id is absent.
        /// </summary>
        public IPosition GetPositionById(long id)
        {
            ThreadAssert.IsMain();

            if (_positions.TryGetValue(id, out var position))
            {
                return position;
            }

            return null;
        }
        #endregion

        #region IFrontendRepository Members

        public IRepositoryItems<IPosition> Items => Positions;
        #endregion

        #region IFrontendRepositoryWithPositionChangedEvent<IPosition> Members

        public event Action<PositionChangedArgs> PositionChanged;

        #endregion

        #region IPositionRepositoryWithProtoEvent Members

        public event Action<PositionClosedLogRequiredEventArgs> PositionClosedLogRequired;

        #endregion

        #region IPositionRepositoryWithPositionUpdatedEvent Members

        public event Action<PositionUpdatedArgs> PositionUpdated;

        #endregion

        #region Utils

        /// <summary>
        /// The event's millisecond Unix timestamp becomes the server time used both for ordering
        /// checks and for staleness. Events for ids not in the repository are dropped.
        /// </summary>
        private void OnTrailingStopLossChanged(string cmdId, ProtoTrailingSLChangedEvent protoTrailingSLChangedEvent)
        {
            var serverTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoTrailingSLChangedEvent.UtcLastUpdateTimestamp);

            if (!_positions.TryGetValue(protoTrailingSLChangedEvent.PositionId, out var position))
            {
                return;
            }

            if (_previousTrailingSlChangedEventTimes.TryGetValue(position.Id, out var previousEventTime)
                && serverTime < previousEventTime)
            {
                // should not happen normally in main mode
                _logger.Error("Invalid event sequence");
            }

            // The time is stored even when it was out of order, so the next event is compared with
            // this one, not with the latest seen.
            _previousTrailingSlChangedEventTimes[position.Id] = serverTime;

            // A position already updated after the event is left alone. For example, a position
            // updated at 10:00:05 ignores an event stamped 10:00:03; equal times still apply.
            if (position.UtcLastUpdateTime > serverTime)
            {
                return;
            }

            position.UpdateTrailingStopLoss((decimal)protoTrailingSLChangedEvent.StopPrice);

            // hack: In theory, position repository shouldn't be aware of any other repository.
            // However, then based on this event balance repository and balance cache repository updates balance.
            this.RaisePositionUpdated(new PositionUpdatedArgs(position, null, PositionUpdatedFieldsEnum.StopLoss));

            PositionChanged.Raise(new PositionChangedArgs(cmdId, protoTrailingSLChangedEvent, position));
        }

        /// <summary>
        /// Fires the Action event first and then the SimpleEvent, with the same argument object.
        /// </summary>
        private void RaisePositionUpdated(PositionUpdatedArgs positionUpdatedArgs)
        {
            PositionUpdated.Raise(positionUpdatedArgs);
            _positionUpdatedEvent.Raise(positionUpdatedArgs);
        }

        /// <summary>
        /// On becoming ready, earlier state is discarded and loading begins; readiness returns only
        /// after the next trade list. On losing readiness, positions stay in place, but the
        /// repository reports not ready, so later execution events are queued, and the two change
        /// sources are suspended.
        /// </summary>
        private void OnServerCommunicatorIsReadyChanged()
        {
            if (_serverCommunicator.IsReady)
            {
                Clear();
                IsLoading = true;
                return;
            }

            IsReady = false;

            _trailingStopLossChangedEventSource.Suspend();
            _marginChangedEventSource.Suspend();
        }

        /// <summary>
        /// The checked conversion throws OverflowException instead of wrapping when the incoming
        /// position id does not fit in a long. Events for unknown ids are dropped.
        /// </summary>
        private void OnProtoMarginChangedEventReceived(string cmdId, ProtoMarginChangedEvent protoMarginChangedEvent)
        {
            var positionId = checked((long)protoMarginChangedEvent.PositionId);

            if (!_positions.TryGetValue(positionId, out var position))
            {
                return;
            }

            var usedMargin = protoMarginChangedEvent.ToMoneyWithPrecision(protoMarginChangedEvent.UsedMargin);

            position.UpdateUsedMargin(usedMargin);

            // hack: In theory, position repository shouldn't be aware of any other repository.
            // However, then based on this event balance repository and balance cache repository updates balance.
            this.RaisePositionUpdated(new PositionUpdatedArgs(position, null, PositionUpdatedFieldsEnum.None));

            PositionChanged.Raise(new PositionChangedArgs(cmdId, protoMarginChangedEvent, position));
        }

        #endregion

        #region Positions Sync

        /// <summary>
        /// Until the trade list has been applied, events are queued rather than processed, so they
        /// are never matched against an empty or partly filled dictionary.
        /// </summary>
        private void OnProtoExecutionEventReceived(ProtoExecutionEvent protoExecutionEvent, string cmdId)
        {
            if (!IsReady)
            {
                _logger.Info($"{nameof(OnProtoExecutionEventReceived)}: {nameof(PositionRepository)} not ready, add event {cmdId} to queue");
                _pendingProtoExecutionEvents.Add(new Tuple<string, ProtoExecutionEvent>(cmdId, protoExecutionEvent));
                return;
            }

            OnProtoExecutionEvent(cmdId, protoExecutionEvent);
        }

        /// <summary>
        /// Takes the positions from the provider, which also empties its buffer, and translates
        /// them. On failure only a warning is logged, so the repository stays not ready and
        /// loading, and queued events stay queued.
        /// </summary>
        private void OnProtoReadyTradesReceived()
        {
            _logger.Info("ProtoReadyTradesListRes received");

            _previousTrailingSlChangedEventTimes.Clear();

            _translator.Value.ToDomain(_protoReadyTradesListProvider.GetAndClearProtoPositions()).OnSuccess(result =>
            {
                OnTradeListPositionsTranslated(result.Items);
            }).OnFailure(FailedToTranslatePositions);
        }

        private static void FailedToTranslatePositions(TranslatedItemsResult<IPosition> translatedResult)
        {
            _logger.Warn("Cannot translate positions");
        }

        /// <summary>
        /// The order matters. Positions are added first so that the replayed events can update or
        /// close them. Only then do the change sources start and the flags flip, so ready is
        /// announced with a complete, current set.
        /// </summary>
        private void OnTradeListPositionsTranslated(IReadOnlyCollection<IPosition> positions)
        {
            _logger.Info("Positions translated");

            AddPositions(positions);

            PositionsListReceived.Raise();

            // Iterates over a copy, so additions to the queue during replay cannot break the loop;
            // the queue is emptied afterwards as a whole.
            foreach (var pendingProtoExecutionEvent in _pendingProtoExecutionEvents.ToArray())
            {
                OnProtoExecutionEvent(pendingProtoExecutionEvent.Item1, pendingProtoExecutionEvent.Item2);
            }

            _pendingProtoExecutionEvents.Clear();

            _trailingStopLossChangedEventSource.Start();
            _marginChangedEventSource.Start();

            IsReady = true;
            IsLoading = false;

            _logger.Info($"{nameof(PositionRepository)} is ready");
        }

        /// <summary>
        /// PreviewPositionsAdded is raised before insertion, so its subscribers see the new
        /// positions while Positions does not yet contain them.
        /// </summary>
        private void AddPositions(IReadOnlyCollection<IPosition> positions)
        {
            var positionIds = positions.SelectArray(position => position.Id);

            _logger.Info($"{nameof(AddPositions)}: add positions {string.Join(",", positionIds)}");

            PreviewPositionsAdded.Raise(positions);

            _positions.AddRange(positions);
        }

        /// <summary>
        /// Positions are copied and the dictionary emptied before they are disposed, so nothing
        /// reachable through Positions is already disposed. The change sources are reset and the
        /// per-position timing data is dropped, so a new session starts from nothing.
        /// </summary>
        private void Clear()
        {
            _logger.Info($"{nameof(Clear)} started");

            _pendingProtoExecutionEvents.Clear();

            _openOrderIdMap.Clear();

            var positions = _positions.ToArray();

            _positions.Clear();

            foreach (var position in positions)
            {
                position.Dispose();
            }

            _trailingStopLossChangedEventSource.Reset();
            _marginChangedEventSource.Reset();

            _previousTrailingSlChangedEventTimes.Clear();

            _logger.Info($"{nameof(Clear)} finished");
        }

        /// <summary>
        /// Events without a position are ignored. The single position is translated on its own.
        /// Single() throws unless translation yields exactly one item, and a failed translation has
        /// no handler, so the event is then dropped.
        /// </summary>
        private void OnProtoExecutionEvent(string cmdId, ProtoExecutionEvent protoExecutionEvent)
        {
            var protoPosition = protoExecutionEvent.Position;

            if (protoPosition == null)
            {
                return;
            }

            _logger.Info($"{nameof(OnProtoExecutionEvent)}: translating position {protoPosition.Id}");

            _translator.Value.ToDomain(protoPosition.AsArray()).OnSuccess(result =>
            {
                var newPosition = result.Items.Single();

                HandleExecutionEvent(cmdId, protoExecutionEvent, newPosition);
            });
        }

        /// <summary>
        /// The freshly translated instance is disposed on every path except when it becomes a newly
        /// added position. Branching uses volume and price: volume 1000 with price 1.1 opens or
        /// updates, volume 1000 with price 0 is a position order and is discarded, and volume 0 is
        /// a close.
        /// </summary>
        private void HandleExecutionEvent(string cmdId, ProtoExecutionEvent protoExecutionEvent, IPosition position)
        {
            var protoPosition = protoExecutionEvent.Position;
            var positionId = protoPosition.PositionId;

            // An event older than the stored position is stale and discarded; an equal timestamp
            // still proceeds.
            if (_positions.TryGetValue(positionId, out var existingPosition))
            {
                _logger.Info($"{nameof(HandleExecutionEvent)}: handle existing position {positionId}");

                // this event is not actual anymore because we already have more recent information
                if (UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoPosition.UtcLastUpdateTimestamp) < existingPosition.UtcLastUpdateTime)
                {
                    position.Dispose();
                    return;
                }
            }

            if (protoPosition.TradeData.Volume > 0)
            {
                if (protoPosition.Price > 0)
                {
                    // position is opened or updated
                    HandlePositionOpen(cmdId, protoExecutionEvent, position);
                }
                else
                {
                    // opened position without open price and notification is a position order
                    // Position order is position from which new position or updated position will be created after order execution
                    position.Dispose();
                }
            }
            else
            {
                // position is closed
                HandlePositionClosed(cmdId, protoExecutionEvent, positionId);
                position.Dispose();
            }
        }

        /// <summary>
        /// Closing an id that is not held does nothing. The position is removed and disposed before
        /// any event is raised, so subscribers receive an instance that is already gone from
        /// Positions and already disposed.
        /// </summary>
        private void HandlePositionClosed(string cmdId, ProtoExecutionEvent protoExecutionEvent, long positionId)
        {
            if (!_positions.TryGetValue(positionId, out var position))
            {
                return;
            }

            RemovePosition(position);

            _openOrderIdMap.Remove(position.Id);

            // The partial-fill log notification is raised even when the event is not a
            // close-position event, which otherwise ends the method here without PositionClosed.
            LogPositionClosed(protoExecutionEvent, position);

            if (!protoExecutionEvent.IsClosePositionEvent())
            {
                return;
            }

            var protoDeal = protoExecutionEvent.Deal;
            var closeReason = PositionCloseReason.Closed;

            // Stop-out takes priority. Stop-loss and take-profit are recognised only from a Closed
            // order, and anything else stays Closed.
            if (protoExecutionEvent.Order.IsStopOut)
            {
                closeReason = PositionCloseReason.StopOut;
            }
            else if (protoExecutionEvent.Order.OrderType == ProtoOrderType.Closed)
            {
                // position may be closed by broker
                if (protoDeal.DealType == ProtoDealType.Stoploss)
                {
                    closeReason = PositionCloseReason.StopLoss;
                }
                else if (protoDeal.DealType == ProtoDealType.Takeprofit)
                {
                    closeReason = PositionCloseReason.TakeProfit;
                }
            }

            // Entry price, executed volume, profit, commission and swap come from the closing
            // deal's detail and the order, while quantity is read from the removed position.
            var protoClosePositionDetail = protoDeal.ClosePositionDetail;
            var closingDealDetails = CreateClosingDealDetails(protoExecutionEvent, position);

            var positionClosedArgs = new PositionClosedArgs(
                cmdId,
                position,
                (decimal)protoClosePositionDetail.EntryPrice,
                protoExecutionEvent.Order.ToMoneyWithPrecision(protoExecutionEvent.Order.ExecutedVolume),
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Profit),
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Commission),
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Swap),
                position.Quantity,
                closingDealDetails,
                closeReason);

            PositionClosed.Raise(positionClosedArgs);

            // These events follow PositionClosed and reuse the same deal-type and order-type
            // tests, so a stop-out reported with a stop-loss deal on a Closed order also raises
            // PositionClosedByStopLoss, even though its reason is StopOut.
            var quote = protoExecutionEvent.Order.ExecutionPrice.ToQuote(position.Symbol);
            if (IsPositionClosedByStopLoss(protoExecutionEvent))
            {
                PositionClosedByStopLoss.Raise(position, quote);
            }
            else if (IsPositionClosedByTakeProfit(protoExecutionEvent))
            {
                PositionClosedByTakeProfit.Raise(position, quote);
            }
        }

        /// <summary>
        /// True only for a take-profit deal executed on an order of type Closed.
        /// </summary>
        private static bool IsPositionClosedByTakeProfit(ProtoExecutionEvent protoExecutionEvent)
        {
            return protoExecutionEvent.Deal.DealType == ProtoDealType.Takeprofit && protoExecutionEvent.Order.OrderType == ProtoOrderType.Closed;
        }

        /// <summary>
        /// True only for a stop-loss deal executed on an order of type Closed.
        /// </summary>
        private static bool IsPositionClosedByStopLoss(ProtoExecutionEvent protoExecutionEvent)
        {
            return protoExecutionEvent.Deal.DealType == ProtoDealType.Stoploss && protoExecutionEvent.Order.OrderType == ProtoOrderType.Closed;
        }

        /// <summary>
        /// Removal comes before disposal, so Positions never exposes a disposed instance.
        /// </summary>
        private void RemovePosition(IPosition position)
        {
            _positions.Remove(position);
            position.Dispose();
        }

        /// <summary>
        /// Raised only for partial-fill executions, carrying the order id, execution price and
        /// position id.
        /// </summary>
        private void LogPositionClosed(ProtoExecutionEvent protoExecutionEvent, IPosition position)
        {
            if (protoExecutionEvent.ExecutionType == ProtoExecutionType.OrderPartialFill)
            {
                PositionClosedLogRequired.Raise(
                    new PositionClosedLogRequiredEventArgs(
                        protoExecutionEvent.Order.OrderId,
                        protoExecutionEvent.Order.ExecutionPrice,
                        position.Id,
                        protoExecutionEvent));
            }
        }

        private void HandlePositionOpen(string cmdId, ProtoExecutionEvent protoExecutionEvent, IPosition newPosition)
        {
            var protoPosition = protoExecutionEvent.Position;
            var positionId = protoPosition.PositionId;

            _logger.Info(
                $"protoExecutionEvent = {protoExecutionEvent}\nprotoExecutionEvent.Order = {protoExecutionEvent.Order}\n" +
                $"protoExecutionEvent.ExecutionType={protoExecutionEvent.ExecutionType}\n" +
                $"protoExecutionEvent.Position = {protoPosition}\nprotoPosition.PositionId = {positionId}\n" +
                $"newPosition={newPosition}");

            _logger.Info(
                $"protoExecutionEvent = {protoExecutionEvent}\nprotoExecutionEvent.Order = {protoExecutionEvent.Order}\n" +
                $"protoExecutionEvent.ExecutionType={protoExecutionEvent.ExecutionType}\n" +
                $"protoExecutionEvent.Position = {protoPosition}\nprotoPosition.PositionId = {positionId}\n" +
                $"newPosition={newPosition}");

            // For a known position, Update merges the new data into the existing instance and
            // returns which fields changed. Closing details are non-null only when the event's
            // deal carries close-position details. The existing instance stays in the dictionary,
            // so references held by listeners remain valid.
            if (_positions.TryGetValue(positionId, out var existingPosition))
            {
                var positionUpdatedFieldsEnum = existingPosition.Update(newPosition);
                var closingDealDetails = CreateClosingDealDetails(protoExecutionEvent, existingPosition);

                RaisePositionUpdated(new PositionUpdatedArgs(existingPosition, closingDealDetails, positionUpdatedFieldsEnum));
                PositionChanged.Raise(new PositionChangedArgs(cmdId, protoExecutionEvent, existingPosition));

                // this instance doesn't use
                newPosition.Dispose();

                return;
            }

            // position orders have ProtoPositionStatus.Open status
            // so we need to keep open order id for the position to be able to close it in the future
            // additionally WL execution price may be zero
            _openOrderIdMap.Add(newPosition.Id, protoExecutionEvent.Order.OrderId);

            // Goes through AddPositions so that PreviewPositionsAdded fires for single opens as
            // well as for the trade list.
            AddPositions(new[] { newPosition });

            PositionOpened.Raise(newPosition);
            PositionChanged.Raise(new PositionChangedArgs(cmdId, protoExecutionEvent, newPosition));
        }

        /// <summary>
        /// Returns null when the event, its deal or the deal's close-position detail is missing.
        /// Otherwise the deal is translated against the position's symbol, its fields are copied,
        /// and a missing execution price is passed on as null.
        /// </summary>
        private ClosingDealDetails CreateClosingDealDetails(ProtoExecutionEvent protoExecutionEvent, IPosition existingPosition)
        {
            if (protoExecutionEvent?.Deal?.ClosePositionDetail == null)
            {
                return null;
            }

            var closingDeal = _dealTranslator.Value.ToDomain(protoExecutionEvent.Deal, existingPosition.Symbol);

            return new ClosingDealDetails(
                closingDeal.Id,
                closingDeal.CreateTime,
                closingDeal.ClosePositionDetails.PositionOpenTime,
                closingDeal.ClosePositionDetails.EntryPrice,
                closingDeal.ExecutionTime,
                closingDeal.TradeSide,
                closingDeal.Commissions,
                closingDeal.NetProfit,
                closingDeal.Balance,
                closingDeal.ClosedSize,
                closingDeal.ClosedUsdVolume,
                existingPosition.Symbol,
                closingDeal.ExecutionPrice?.Value,
                closingDeal.Label,
                closingDeal.Comment,
                closingDeal.Swap,
                closingDeal.GrossProfit,
                closingDeal.MinEquity,
                closingDeal.MaxEquity,
                closingDeal.FilledVolume,
                closingDeal.FilledUsdVolume,
                closingDeal.OrderId,
                closingDeal.Stake,
                closingDeal.DealStatus,
                closingDeal.PositionImpact,
                closingDeal.Channel,
                closingDeal.DealType,
                closingDeal.RequestedVolume,
                closingDeal.UnrealizedCommission);
        }

        #endregion

        #region Dispose Implementation

        /// <summary>
        /// Disposes the positions without removing them from the dictionary, then detaches every
        /// handler attached in the constructor, so no further server or change events reach this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsMain();

            foreach (var position in _positions)
            {
                position.Dispose();
            }

            _protoReadyTradesListProvider.TradesReceived -= OnProtoReadyTradesReceived;

            _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEventReceived);
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;

            _trailingStopLossChangedEventSource.PositionChanged -= OnTrailingStopLossChanged;
            _marginChangedEventSource.PositionChanged -= OnProtoMarginChangedEventReceived;
        }

        #endregion
    }
}
