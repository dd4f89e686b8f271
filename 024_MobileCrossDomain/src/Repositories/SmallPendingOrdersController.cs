/*
 * Keeps the algorithm-side list of pending orders in step with account messages from the
 * dispatcher and raises the pending-order events. Data messages create or update order objects in
 * the shared storage and add or remove them in the live list, which DeprecatedPendingOrders
 * exposes read-only and PendingOrders wraps. Event messages look orders up by id and raise
 * created, cancelled, modified or filled through the safe-execute service. A change only marks the
 * order; its modified event fires when a later updated message arrives. Fill events wait per
 * position id until that position is in position storage.
 */
using System;
using System.Collections.Generic;
using dorlaTor.API;
using dorlaTor.API.Collections;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.ToSmallDomain;
using Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders;
using Mobile.CrossDomain.Messages.ToSmallDomain.Positions;
using Mobile.CrossDomain.PendingOrders;

namespace Mobile.CrossDomain.Repositories
{
    public class SmallPendingOrdersController : ISmallPendingOrdersController
    {
        private readonly ISmallPendingOrdersStorage _smallPendingOrdersStorage;
        private readonly ISafeExecuteService _safeExecuteService;
        private readonly ISmallPositionStorage _smallPositionStorage;
        private readonly NewTrade _trade;
        private readonly ISmallAlgoTimeService _timeService;

        /// <summary>
        /// Backing list for both public wrappers; they are built over this one instance, so it is
        /// only ever changed in place.
        /// </summary>
        private readonly List<PendingOrder> _liveItems;
        /// <summary>
        /// Ids of orders changed by a data message whose modified event is still owed;
        /// PendingOrderChanged adds to it and OnPendingOrderUpdatedMessage drains it.
        /// </summary>
        private readonly ISet<long> _modifiedPendingOrders = new HashSet<long>();
        /// <summary>
        /// Fill messages waiting for their position, keyed by position id; a key is removed once
        /// its messages have been raised.
        /// </summary>
        private readonly Dictionary<long, List<PendingOrderFilledEventMessage>> _positionIdAndPendingMessages;

    

        public SmallPendingOrdersController(ISmallPendingOrdersStorage smallPendingOrdersStorage,
            IMessageDispatcher messageDispatcher, ISafeExecuteService safeExecuteService,
            ISmallPositionStorage smallPositionStorage, NewTrade trade, ISmallAlgoTimeService timeService)
        {
            _smallPendingOrdersStorage = smallPendingOrdersStorage;
            _safeExecuteService = safeExecuteService;
            _smallPositionStorage = smallPositionStorage;
            _trade = trade;
            _timeService = timeService;

            _liveItems = new List<PendingOrder>();
            _positionIdAndPendingMessages = new Dictionary<long, List<PendingOrderFilledEventMessage>>();

            // The wrappers are created before any handler is subscribed, since every event handler
            // raises its event through PendingOrders.
            DeprecatedPendingOrders = new ReadonlyList<PendingOrder>(_liveItems);
            PendingOrders = new PendingOrders.PendingOrders(DeprecatedPendingOrders);

            messageDispatcher.Subscribe<PendingOrderChangedDataMessage>(PendingOrderChanged);
            messageDispatcher.Subscribe<PendingOrderUpdatedMessage>(OnPendingOrderUpdatedMessage);
            messageDispatcher.Subscribe<PendingOrderAddedDataMessage>(PendingOrderAdded);
            messageDispatcher.Subscribe<PendingOrderDeletedDataMessage>(PendingOrderDeleted);
            messageDispatcher.Subscribe<InitializeAccountDataMessage>(OnInitializeAccountMessage);
            messageDispatcher.Subscribe<UpdateAllPendingOrdersDataMessage>(OnUpdateAllPendingOrdersMessage);
            messageDispatcher.Subscribe<PendingOrderCreatedEventMessage>(PendingOrderCreated);
            messageDispatcher.Subscribe<PendingOrderCancelledEventMessage>(PendingOrderCancelled);
            messageDispatcher.Subscribe<PendingOrderFilledEventMessage>(PendingOrderFilled);

            // Lets fills that arrived before their position be raised once the position opens.
            _smallPositionStorage.PositionOpened += OnPositionsOpened;
        }

        private void PendingOrderCancelled(PendingOrderCancelledEventMessage message)
        {
            // The lookup runs outside the safe-execute wrapper; only the event invocation,
            // labelled "PendingOrders.Cancelled", runs inside it.
            var pendingOrder = GetItemById(message.Id);
            _safeExecuteService.Execute("PendingOrders.Cancelled",
                () => PendingOrders.InvokeOrderCancelled(pendingOrder, message.CancellationReason));
        }

        private void PendingOrderCreated(PendingOrderCreatedEventMessage message)
        {
            var pendingOrder = GetItemById(message.PendingOrderData.Id);
            _safeExecuteService.Execute("PendingOrders.Created", () => PendingOrders.InvokeOrderCreated(pendingOrder));
        }

        /// <summary>
        /// Raised at once only when the position is already in storage; otherwise the event waits
        /// for PositionOpened.
        /// </summary>
        private void PendingOrderFilled(PendingOrderFilledEventMessage message)
        {
            // The message is always queued first, so one drain path serves both cases. Example: a
            // fill for position 42 arrives before 42 is stored, GetById returns null and nothing
            // is raised; when PositionOpened fires for 42, the queued fill is raised and the key
            // is dropped.
            AddPendingOrderMessage(message.PositionId, message);
            if (_smallPositionStorage.GetById(message.PositionId) != null)
            {
                TryFillOrdersForPosition(message.PositionId);
            }
        }

        /// <summary>
        /// Appends to the position's existing list or starts a new one, so several orders filling
        /// into one position are raised in arrival order.
        /// </summary>
        private void AddPendingOrderMessage(long id, PendingOrderFilledEventMessage message)
        {
            if (_positionIdAndPendingMessages.TryGetValue(id, out var messages))
            {
                messages.Add(message);
                return;
            }

            _positionIdAndPendingMessages.Add(id, new List<PendingOrderFilledEventMessage> {message});
        }

        private void OnPositionsOpened(PositionOpenedEventArgs positionOpenedEventArgs)
        {
            TryFillOrdersForPosition(positionOpenedEventArgs.Position.Id);
        }

        /// <summary>
        /// Raises filled for every queued message of this position, then removes the key, so a
        /// later PositionOpened for the same id finds nothing and does nothing.
        /// </summary>
        private void TryFillOrdersForPosition(long positionId)
        {
            if (!_positionIdAndPendingMessages.TryGetValue(positionId, out var messages))
            {
                return;
            }

            foreach (var message in messages)
            {
                // These locals are declared inside the loop body, so each lambda captures the
                // order and position of its own message.
                var pendingOrder = GetItemById(message.OrderId);
                // Every queued message under this key carries the same position id, so each lookup
                // returns the same position.
                var position = _smallPositionStorage.GetById(message.PositionId);
                _safeExecuteService.Execute("PendingOrders.Filled",
                    () => PendingOrders.InvokeOrderFilled(pendingOrder, position));
            }

            _positionIdAndPendingMessages.Remove(positionId);
        }

        public PendingOrders.PendingOrders PendingOrders { get; private set; }
        public IReadonlyList<PendingOrder> DeprecatedPendingOrders { get; private set; }

        /// <summary>
        /// Returns null for an id that storage does not hold.
        /// </summary>
        private RealPendingOrder GetItemById(long id)
        {
            return _smallPendingOrdersStorage.GetById(id);
        }

        /// <summary>
        /// Removes the order from the live list only; the object stays in storage, so later event
        /// messages for the same id still find it.
        /// </summary>
        private void PendingOrderDeleted(PendingOrderDeletedDataMessage message)
        {
            var pendingOrder = GetItemById(message.Id);
            if (pendingOrder == null)
            {
                return;
            }
            _liveItems.Remove(pendingOrder);
        }

        private void PendingOrderAdded(PendingOrderAddedDataMessage message)
        {
            AddPendingOrder(message.PendingOrderData);
        }

        /// <summary>
        /// Reuses the stored object for a known id or creates one, then overwrites every field from
        /// the data and appends the order to the live list.
        /// </summary>
        private void AddPendingOrder(PendingOrderData pendingOrderData)
        {
            var pendingOrder = CreatePendingOrder(pendingOrderData.Id);
            pendingOrder.ExpirationTimeInUtc = pendingOrderData.ExpirationTimeInUtc;
            pendingOrder.StopLoss = pendingOrderData.StopLoss;
            pendingOrder.StopLossPips = pendingOrderData.StopLossPips;
            pendingOrder.TakeProfit = pendingOrderData.TakeProfit;
            pendingOrder.TakeProfitPips = pendingOrderData.TakeProfitPips;
            pendingOrder.OrderType = pendingOrderData.OrderType;
            pendingOrder.SymbolName = pendingOrderData.SymbolCode;
            pendingOrder.TargetPrice = pendingOrderData.TargetPrice;
            pendingOrder.TradeType = pendingOrderData.TradeType;
            pendingOrder.VolumeInUnits = pendingOrderData.Volume;
            pendingOrder.LotSize = pendingOrderData.LotSize;
            pendingOrder.HasTrailingStop = pendingOrderData.HasTrailingStop;
            pendingOrder.Label = pendingOrderData.Label;
            pendingOrder.Comment = pendingOrderData.Comment;
            pendingOrder.StopLossTriggerMethod = pendingOrderData.StopLossTriggerMethod;
            pendingOrder.StopOrderTriggerMethod = pendingOrderData.StopOrderTriggerMethod;
            pendingOrder.StopLimitRangePips = pendingOrderData.StopLimitRangePips;

            _liveItems.Add(pendingOrder);
        }

        /// <summary>
        /// Storage entries are created once per id and never removed in this class, so an order
        /// keeps the same object across deletions and full refreshes.
        /// </summary>
        private RealPendingOrder CreatePendingOrder(long pendingOrderId)
        {
            var pendingOrder = GetItemById(pendingOrderId);
            if (pendingOrder == null)
            {
                // The checked cast throws OverflowException for ids beyond int range, for example
                // 3,000,000,000, before anything is stored.
                pendingOrder = new RealPendingOrder(_trade, _timeService) {Id = checked((int) pendingOrderId)};
                _smallPendingOrdersStorage.Add(pendingOrder);
            }
            return pendingOrder;
        }

        /// <summary>
        /// Updates only the modifiable fields of a known order; symbol, order type, trade type,
        /// label, comment and lot size are left alone, and unknown ids are ignored.
        /// </summary>
        private void PendingOrderChanged(PendingOrderChangedDataMessage message)
        {
            var pendingOrder = GetItemById(message.Id);

            if (pendingOrder == null)
            {
                return;
            }

            pendingOrder.VolumeInUnits = message.Volume;
            pendingOrder.ExpirationTimeInUtc = message.ExpirationTimeInUtc;
            pendingOrder.TargetPrice = message.TargetPrice;
            pendingOrder.StopLoss = message.StopLoss;
            pendingOrder.StopLossPips = message.StopLossPips;
            pendingOrder.TakeProfit = message.TakeProfit;
            pendingOrder.TakeProfitPips = message.TakeProfitPips;
            pendingOrder.HasTrailingStop = message.HasTrailingStop;
            pendingOrder.StopLossTriggerMethod = message.StopLossTriggerMethod;
            pendingOrder.StopOrderTriggerMethod = message.StopOrderTriggerMethod;
            pendingOrder.StopLimitRangePips = message.StopLimitRangePips;

            // No event is raised here; the id is marked so that the next updated message for this
            // order raises modified.
            _modifiedPendingOrders.Add(pendingOrder.Id);
        }

        private void OnPendingOrderUpdatedMessage(PendingOrderUpdatedMessage message)
        {
            var pendingOrder = GetItemById(message.PendingOrderId);
            // Modified is raised only when a changed message came first; removing the id before
            // raising means a repeated updated message for the same order raises nothing.
            if (pendingOrder == null || !_modifiedPendingOrders.Contains(pendingOrder.Id))
            {
                return;
            }
            _modifiedPendingOrders.Remove(pendingOrder.Id);
            _safeExecuteService.Execute("PendingOrders.Modified", () => PendingOrders.InvokeOrderModified(pendingOrder));
        }

        private void InitializePendingOrders(IEnumerable<PendingOrderData> pendingOrders)
        {
            foreach (var pendingOrder in pendingOrders)
            {
                AddPendingOrder(pendingOrder);
            }
        }

        /// <summary>
        /// Appends the account's orders without clearing the live list first.
        /// </summary>
        private void OnInitializeAccountMessage(InitializeAccountDataMessage message)
        {
            InitializePendingOrders(message.PendingOrders);
        }

        private void OnUpdateAllPendingOrdersMessage(UpdateAllPendingOrdersDataMessage message)
        {
            // Clearing first makes the live list match the message data exactly, while
            // AddPendingOrder still reuses stored objects by id.
            _liveItems.Clear();
            foreach (var pendingOrderData in message.Data)
            {
                AddPendingOrder(pendingOrderData);
            }
        }
    }
}
