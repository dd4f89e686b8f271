/*
 * Keeps an in-memory map of orders keyed by id and rebuilds it each time the server connection
 * becomes ready. Becoming ready clears the orders and any queued events and starts loading. When
 * the trade list arrives, it is translated into domain orders and added, the execution events
 * queued meanwhile are replayed, and the repository becomes ready. While ready, each execution
 * event is translated on its own and then either merged into the stored order or added, after
 * which error, handled and lifecycle events are raised. Quote changes recalculate the orders on
 * that symbol, and Dispose detaches every handler the constructor attached.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trade.Orders.Calculations;
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Orders;
using Common.Infrastructure.Server.Repositories.Positions;
using Common.Infrastructure.Server.Translators;
using Common.Domain.Equality;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Time;
using Common.Domain.Listeners;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Infrastructure.Server.Repositories.Orders
{
	public class OrderRepository : ReadyStatusProviderBase, IOrderRepository, IOrderRepositoryJournalEventsProvider
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("OrderRepository");

		/// <summary>
		/// Backs Orders directly, so callers see the live values of this map.
		/// </summary>
		private readonly Dictionary<long, IOrder> _ordersById = new Dictionary<long, IOrder>();
		/// <summary>
		/// Holds events that passed validation while not ready, in arrival order; they are replayed
		/// after the trade list is applied and dropped on the next ready transition.
		/// </summary>
		private readonly Queue<ProtoExecutionEvent> _pendingProtoExecutionEvents = new Queue<ProtoExecutionEvent>();
		/// <summary>
		/// Last update time seen per order id, used only by the ordering check; the next dictionary
		/// keeps the raw milliseconds of the same event for the log line, and both are reset on
		/// each trade list.
		/// </summary>
		private readonly Dictionary<long, DateTime> _previousExecutionEventTimes = new Dictionary<long, DateTime>();
		private readonly Dictionary<long, long> _previousExecutionEventUnixTimes = new Dictionary<long, long>();
		private readonly IExecutionEventValidator _executionEventValidator;
		private readonly IProtoReadyTradesListProvider _protoReadyTradesListProvider;
		private readonly IOrderSpecificationService _orderSpecificationService;
		private readonly IQuotesUpdatingService _quotesUpdatingService;
		private readonly IServerCommunicator _serverCommunicator;
		private readonly Lazy<IProtoOrderToOrderTranslator> _translator;
		private bool _isLoading;

		public OrderRepository(IServerCommunicator serverCommunicator, Lazy<IProtoOrderToOrderTranslator> translator,
			IOrderSpecificationService orderSpecificationService, IQuotesUpdatingService quotesUpdatingService,
			IExecutionEventValidator executionEventValidator, IProtoReadyTradesListProvider protoReadyTradesListProvider)
		{
			_serverCommunicator = serverCommunicator;
			_translator = translator;
			_orderSpecificationService = orderSpecificationService;
			_quotesUpdatingService = quotesUpdatingService;
			_executionEventValidator = executionEventValidator;
			_protoReadyTradesListProvider = protoReadyTradesListProvider;

			// Each of these four subscriptions is undone in Dispose.
			_serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
			_protoReadyTradesListProvider.TradesReceived += OnProtoReadyTradesReceived;
			_serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
			_quotesUpdatingService.AfterQuotesChanged += OnQuotesChanged;
		}

		public event Action Cleared;
		public event Action<IEnumerable<IOrder>> OrdersAdded;
		public event Action<OrderUpdatedEventArgs> OrderUpdated;
		public event Action<OrderErrorType, IOrder> OrderError;
		public event Action IsLoadingChanged;
		public event Action<IOrder> OrderCreated;
		public event Action<OrderCancelledEventArgs> OrderCancelled;
		public event Action<OrderFilledEventArgs> OrderFilled;

		public IEnumerable<IOrder> Orders => _ordersById.Values;

		public bool IsLoading
		{
			get
			{
				ThreadAssert.IsMain();
				return _isLoading;
			}
			private set
			{
				// Raises IsLoadingChanged only on an actual change, so setting true twice notifies
				// once.
				if (_isLoading == value)
					return;

				_isLoading = value;
				IsLoadingChanged.Raise();
			}
		}

		private void OnServerCommunicatorIsReadyChanged()
		{
			// A new connection starts a fresh load: orders from the previous one are dropped,
			// Cleared lets listeners drop theirs, and IsReady is only set back to true once the
			// trade list has been applied.
			if (_serverCommunicator.IsReady)
			{
				_pendingProtoExecutionEvents.Clear();
				_ordersById.Clear();
				Cleared.Raise();
				IsLoading = true;
			}
			else
			{
				// Not ready means later execution events are queued instead of applied; the stored
				// orders stay until the next ready transition.
				IsReady = false;
			}
		}

		private void OnQuotesChanged(AfterQuotesChangedEventArgs eventArgs)
		{
			// Symbols are compared by reference, so only orders holding the same symbol instance
			// as the event are recalculated.
			var positionsForSymbol = Orders.Where(order => ReferenceEquals(eventArgs.Symbol, order.SymbolModel));

			foreach (var position in positionsForSymbol)
				position.RecalculateValues();
		}

		private void OnProtoReadyTradesReceived()
		{
			// The ordering history restarts with each snapshot, so times from before it are never
			// compared with later events.
			_previousExecutionEventTimes.Clear();
			_previousExecutionEventUnixTimes.Clear();

			var protoOrders = _protoReadyTradesListProvider.GetAndClearProtoOrders();
			// Orders are added and readiness restored only when translation succeeds.
			_translator.Value.ToDomain(protoOrders).OnSuccess(result => OnOrdersFromListTranslated(result.Items));
		}

		private void OnOrdersFromListTranslated(IEnumerable<IOrder> orders)
		{
			// The snapshot goes in first so that replayed events find their orders and become
			// updates rather than additions.
			AddNotExistingOrders(orders);

			while (_pendingProtoExecutionEvents.Count > 0)
			{
				var pendingExecutionEvent = _pendingProtoExecutionEvents.Dequeue();
				HandleProtoExecutionEvent(pendingExecutionEvent);
			}

			// Loading is cleared before readiness is raised.
			IsLoading = false;
			IsReady = true;
		}

		private void SendErrorIfEventsAreInInvalidOrder(ProtoExecutionEvent protoExecutionEvent)
		{
			// Events without an order leave the history untouched.
			if (protoExecutionEvent.Order == null)
				return;

			var unixTime = protoExecutionEvent.Order.UtcLastUpdateTimestamp;
			var orderLastUpdateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(unixTime);

			// Example: a stored 1000 ms followed by an event at 900 ms logs an error; the history
			// is still overwritten with 900, so a later 950 ms event is not flagged.
			if (_previousExecutionEventTimes.TryGetValue(protoExecutionEvent.Order.Id, out var previousTime))
			{
				if (orderLastUpdateTime < previousTime)
				{
					_logger.Info($"Previous ExecutionEvent time: {previousTime} ({_previousExecutionEventUnixTimes[protoExecutionEvent.Order.Id]}), Next ExecutionEvent time: {orderLastUpdateTime} ({unixTime})");
					_logger.Error("Invalid event sequence");
				}
			}

			_previousExecutionEventTimes[protoExecutionEvent.Order.Id] = orderLastUpdateTime;
			_previousExecutionEventUnixTimes[protoExecutionEvent.Order.Id] = unixTime;
		}

		private void OnProtoExecutionEvent(ProtoExecutionEvent protoExecutionEvent, string cmdId)
		{
			// The ordering check runs before validation, so events the validator rejects still
			// update the history.
			SendErrorIfEventsAreInInvalidOrder(protoExecutionEvent);

			// Rejected events are neither applied nor queued.
			if (!_executionEventValidator.CanUpdateFrom(protoExecutionEvent))
				return;

			if (IsReady)
			{
				HandleProtoExecutionEvent(protoExecutionEvent);
			}
			else
			{
				_pendingProtoExecutionEvents.Enqueue(protoExecutionEvent);
			}
		}

		private void HandleProtoExecutionEvent(ProtoExecutionEvent protoExecutionEvent)
		{
			var protoOrder = protoExecutionEvent.Order;

			if (protoOrder == null)
				return;

			// Orders the specification service matches are skipped entirely: nothing is stored and
			// no event is raised.
			if (_orderSpecificationService.IsOrderMatches(protoOrder))
				return;

			_translator.Value.ToDomain(new []{protoOrder})
				.OnSuccess(r => OnOrderTranslatedFromExecutionEvent(r,protoExecutionEvent));
		}

		private void OnOrderTranslatedFromExecutionEvent(TranslatedItemsResult<IOrder> translatedOrdersResult,
			ProtoExecutionEvent protoExecutionEvent)
		{
			// ReSharper disable once PossibleNullReferenceException
			var order = translatedOrdersResult.Items.Single();

			// The map is updated first, then the error, the handled notification and finally the
			// lifecycle event, so listeners of each one see the stored state already changed.
			UpdateOrAddNewOrder(order, protoExecutionEvent);
			RaiseOrderErrorIfNeeded(protoExecutionEvent, order);
			ExecutionEventHandled.Raise(protoExecutionEvent);

			RaiseRealTimeExecutionEventIfNeeded(order, protoExecutionEvent);
		}

		/// <summary>
		/// Only the execution types listed below raise a lifecycle event; any other type raises
		/// nothing here. A partial fill is reported through OrderFilled with the flag set to true.
		/// </summary>
		private void RaiseRealTimeExecutionEventIfNeeded(IOrder order, ProtoExecutionEvent protoExecutionEvent)
		{
			// ReSharper disable once IncompleteSwitchStatement
			switch (protoExecutionEvent.ExecutionType)
			{
				case ProtoExecutionType.OrderAccepted:
					OrderCreated.Raise(order);
					break;
				case ProtoExecutionType.OrderFilled:
					OrderFilled.Raise(new OrderFilledEventArgs(order, false));
					break;
				case ProtoExecutionType.OrderPartialFill:
					OrderFilled.Raise(new OrderFilledEventArgs(order, true));
					break;
				case ProtoExecutionType.OrderCancelled:
					OrderCancelled.Raise(new OrderCancelledEventArgs(order, PendingOrderCancellationReason.Cancelled));
					break;
				case ProtoExecutionType.OrderExpired:
					OrderCancelled.Raise(new OrderCancelledEventArgs(order, PendingOrderCancellationReason.Expired));
					break;
				case ProtoExecutionType.OrderRejected:
					// A rejected order is reported with the Rejected reason.
					OrderCancelled.Raise(new OrderCancelledEventArgs(order, PendingOrderCancellationReason.Rejected));
					break;
			}
		}

		private void RaiseOrderErrorIfNeeded(ProtoExecutionEvent protoExecutionEvent, IOrder order)
		{
			// Only orders whose status is Error produce OrderError.
			if (order.Status != OrderStatus.Error)
				return;

			// The protobuf error code is mapped first to a domain error and then to an
			// OrderErrorType.
			var errorType = ProtoErrorsToDomainErrorsTranslator.TranslateToDomain(protoExecutionEvent.ErrorCode)
				.ToErrorType();

			OrderError.Raise(errorType, order);
		}

		private void UpdateOrAddNewOrder(IOrder order, ProtoExecutionEvent protoExecutionEvent)
		{
			// An existing order is updated in place, so the instance already handed out to
			// listeners stays the one in the map.
			var success = _ordersById.TryGetValue(order.Id, out var existedOrder);

			if (success)
			{
				// A stored order that is newer than the incoming one is left as it is and no
				// OrderUpdated is raised; equal times still apply.
				if (existedOrder.UtcLastUpdateTime > order.UtcLastUpdateTime)
					return;

				existedOrder.UpdateFrom(order);

				var updateType = protoExecutionEvent.ExecutionType.ToOrderUpdateType();

				var orderUpdatedEventArgs = new OrderUpdatedEventArgs(existedOrder, updateType);

				OrderUpdated.Raise(orderUpdatedEventArgs);
			}
			else
			{
				// An unknown id goes through the same path as the snapshot, raising OrdersAdded
				// with a single order rather than OrderUpdated.
				AddNotExistingOrders(new [] {order});
			}
		}

		private void AddNotExistingOrders(IEnumerable<IOrder> orders)
		{
			// ToArray completes the filter before the map is modified inside the loop.
			var notExistedOrders = orders.Where(protoOrder => !_ordersById.ContainsKey(protoOrder.Id)).ToArray();

			foreach (var notExistedOrder in notExistedOrders)
			{
				_ordersById.Add(notExistedOrder.Id, notExistedOrder);
			}

			// Raised even when every order already existed, with an empty array.
			OrdersAdded.Raise(notExistedOrders);
		}

		public void Dispose()
		{
			ThreadAssert.IsMain();
			_serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
			_protoReadyTradesListProvider.TradesReceived -= OnProtoReadyTradesReceived;
			_serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
			_quotesUpdatingService.AfterQuotesChanged -= OnQuotesChanged;
		}

		/// <summary>
		/// Raised once for each execution event that was translated and applied.
		/// </summary>
		public event Action<ProtoExecutionEvent> ExecutionEventHandled;
	}
}
