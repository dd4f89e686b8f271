/*
 * Turns repository events about pending orders and positions into popups. The constructor
 * subscribes to removed pending orders, order updates, order errors, and take-profit and stop-loss
 * closures of positions. OnDispose detaches each of these before the base disposal runs. Removed
 * orders are routed by status: expired ones get a plain success popup, filled ones get the
 * filled-order popup, and other statuses show nothing. Updates show a popup only for a partial
 * fill of a still-pending order, and errors map to the short-trading or no-funds popup. Every
 * popup is a new object from a factory and is shown at once.
 */
using System;
using Common.Domain.Application.Events.Simple;
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Common.ViewModels.PopupNotifications;
using Core.Container;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.PopupNotification
{
    public abstract class TradePopupsSupervisorBase : TradePopupsSupervisor
    {
        readonly IFactory<IOrder, IPendingOrderFilledNotification> _pendingOrderFilledNotificationFactory;
        readonly IFactory<IOrder, IPendingOrderPartiallyFilledNotification> _pendingOrderPartiallyFilledNotification;
        readonly IPendingOrderRepository _pendingOrderRepository;
        readonly IFactory<IOrder, IPendingOrderShortTradingNotAllowedNotification> _pendingOrderShortTradingNotAllowedNotificationFactory;
        readonly IPositionRepository _positionRepository;
        readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
        private readonly IFactory<IOrder, IPendingOrderTradeNoMoneyPopupNotification> _pendingOrderTradeNoMoneyPopupNotificationFactory;
        /// <summary>
        /// Held in a field because OnDispose must pass this same listener instance to
        /// RemoveListener to detach it.
        /// </summary>
        private readonly SimpleEventListener<OrderUpdatedEventArgs> _orderUpdatedEventListener;

        protected TradePopupsSupervisorBase(
            ITradingCommandService tradingCommandService,
            IPendingOrderRepository pendingOrderRepository,
            IPositionRepository positionRepository,
            IFactory<ITradeCommand, ITradeCommandNotification> tradeCommandNotificationFactory,
            IFactory<IOrder, IPendingOrderPartiallyFilledNotification> pendingOrderPartiallyFilledNotification,
            IFactory<IOrder, IPendingOrderFilledNotification> pendingOrderFilledNotificationFactory,
            IFactory<IOrder, IPendingOrderShortTradingNotAllowedNotification> pendingOrderShortTradingNotAllowedNotificationFactory,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
            IFactory<IOrder, IPendingOrderTradeNoMoneyPopupNotification> pendingOrderTradeNoMoneyPopupNotificationFactory)
            : base(tradingCommandService, tradeCommandNotificationFactory)
        {
            _pendingOrderRepository = pendingOrderRepository;
            _positionRepository = positionRepository;
            _pendingOrderPartiallyFilledNotification = pendingOrderPartiallyFilledNotification;
            _pendingOrderFilledNotificationFactory = pendingOrderFilledNotificationFactory;
            _pendingOrderShortTradingNotAllowedNotificationFactory = pendingOrderShortTradingNotAllowedNotificationFactory;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _pendingOrderTradeNoMoneyPopupNotificationFactory = pendingOrderTradeNoMoneyPopupNotificationFactory;

            // Every handler attached here has a matching detach in OnDispose. Any new subscription
            // needs one there too, or the repository keeps calling into this object after
            // disposal.
            _pendingOrderRepository.Items.ItemsRemoved += OnPendingOrderDeleted;
            _orderUpdatedEventListener = new SimpleEventListener<OrderUpdatedEventArgs>(OnPendingOrderUpdated);
            _pendingOrderRepository.OrderUpdatedEvent.AddListener(_orderUpdatedEventListener, true);

            _pendingOrderRepository.OrderError += OnOrderError;

            _positionRepository.PositionClosedByTakeProfit += OnPositionClosedByTakeProfit;
            _positionRepository.PositionClosedByStopLoss += OnPositionClosedByStopLoss;
        }

        /// <summary>
        /// Virtual, so a derived supervisor can replace the stop-loss popup. The description holds
        /// the position id and the VWAP quote passed with the event.
        /// </summary>
        protected virtual void OnPositionClosedByStopLoss(IPosition position, Quote vwap)
        {
            var description = string.Format(MobileStrings.TradePopupsSupervisorBase_TheStopLossOfPositionWithID_0_WasTriggeredOrderFilledAtVWAP_1
                , position.Id
                , vwap);
            ShowNotificationForPositionProtectionTriggered(description);
        }

        protected virtual void OnPositionClosedByTakeProfit(IPosition position, Quote vwap)
        {
            var description = string.Format(MobileStrings.TradePopupsSupervisorBase_TheTakeProfitOfPositionWithID_0_WasTriggeredOrderFilledAtVWAP_1
                , position.Id
                , vwap);
            ShowNotificationForPositionProtectionTriggered(description);
        }

        /// <summary>
        /// Both protection handlers share this success popup and caption, so only the description
        /// tells a stop loss from a take profit.
        /// </summary>
        void ShowNotificationForPositionProtectionTriggered(string description)
        {
            _singleStatePopupNotificationFactory.CreateSuccess(MobileStrings.PositionProtectionWasTriggered, description).Show();
        }

        void OnOrderError(OrderErrorType orderErrorType, IOrder order)
        {
            // Unknown errors are ignored silently. Any OrderErrorType value not listed here throws
            // ArgumentOutOfRangeException inside the event handler, so a new error type needs its
            // own case.
            switch (orderErrorType)
            {
                case OrderErrorType.ShortTradingNotAllowed:
                    _pendingOrderShortTradingNotAllowedNotificationFactory.Create(order).Show();
                    break;
                case OrderErrorType.TradeNoMoney:
                    _pendingOrderTradeNoMoneyPopupNotificationFactory.Create(order).Show();
                    break;
                case OrderErrorType.Unknown:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(orderErrorType), orderErrorType, null);
            }
        }

        void OnPendingOrderUpdated(OrderUpdatedEventArgs args)
        {
            // Skips any update that is not a partial fill. It also skips partial fills reported
            // for an order that is no longer pending.
            if (!args.Order.IsPending || args.OrderUpdateType != OrderUpdateType.PartialFill)
                return;

            _pendingOrderPartiallyFilledNotification.Create(args.Order).Show();
        }

        /// <summary>
        /// Receives a batch of removed orders and handles each one separately, so one removal event
        /// can show several popups.
        /// </summary>
        void OnPendingOrderDeleted(System.Collections.Generic.IEnumerable<IOrder> orders)
        {
            foreach (var order in orders)
            {
                Domain.PopupNotifications.IPopupNotification notification;
                switch (order.Status)
                {
                    case OrderStatus.Expired:
                        notification = _singleStatePopupNotificationFactory.CreateSuccess(MobileStrings.OrderExpired, GetOrderDescription(order.Id));
                        break;
                    case OrderStatus.Filled:
                        notification = _pendingOrderFilledNotificationFactory.Create(order);
                        break;
                    // Any status other than Expired or Filled moves on to the next order without
                    // reaching Show.
                    default:
                        continue;
                }
                notification.Show();
            }
        }

        /// <summary>
        /// Static because it only formats the expiry text from the id. The result is the
        /// description of the expired-order popup.
        /// </summary>
        static string GetOrderDescription(long orderId)
        {
            return string.Format(MobileStrings.Trading_YourOrderWithID_0_has_expired, orderId);
        }

        /// <summary>
        /// Detaches the same set of handlers the constructor attached, then lets the base class
        /// finish its own disposal.
        /// </summary>
        protected override void OnDispose()
        {
            _pendingOrderRepository.Items.ItemsRemoved -= OnPendingOrderDeleted;
            _pendingOrderRepository.OrderUpdatedEvent.RemoveListener(_orderUpdatedEventListener);
            _pendingOrderRepository.OrderError -= OnOrderError;
            _positionRepository.PositionClosedByTakeProfit -= OnPositionClosedByTakeProfit;
            _positionRepository.PositionClosedByStopLoss -= OnPositionClosedByStopLoss;
            base.OnDispose();
        }
    }
}
