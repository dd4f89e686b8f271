/*
 * Registers the mobile trade popups supervisor in the container as the one shared
 * ITradePopupsSupervisor. All behavior comes from TradePopupsSupervisorBase. This class only
 * receives, by injection, the trading command service, the pending order and position repositories
 * and the notification factories, and passes them to the base class in the same order.
 */
using Common.Domain.PopupNotifications;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Common.ViewModels.PopupNotification;
using Common.ViewModels.PopupNotifications;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.PopupNotification
{
    /// <summary>
    /// InstanceKind.Single means one instance answers every request for ITradePopupsSupervisor.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITradePopupsSupervisor))]
    public class MobileTradePopupsSupervisor : TradePopupsSupervisorBase
    {
        /// <summary>
        /// The base constructor takes these nine dependencies by position. If one is added, removed
        /// or reordered here, the base call below must match its parameter list.
        /// </summary>
        public MobileTradePopupsSupervisor(
            ITradingCommandService tradingCommandService,
            IPendingOrderRepository pendingOrderRepository,
            IPositionRepository positionRepository,
            IFactory<ITradeCommand, ITradeCommandNotification> tradeCommandNotificationFactory,
            IFactory<IOrder, IPendingOrderPartiallyFilledNotification> pendingOrderPartiallyFilledNotification,
            IFactory<IOrder, IPendingOrderFilledNotification> pendingOrderFilledNotificationFactory,
            IFactory<IOrder, IPendingOrderShortTradingNotAllowedNotification> pendingOrderShortTradingNotAllowedNotificationFactory,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
            IFactory<IOrder, IPendingOrderTradeNoMoneyPopupNotification> pendingOrderTradeNoMoneyPopupNotificationFactory) :
            base
            (
                tradingCommandService,
                pendingOrderRepository,
                positionRepository,
                tradeCommandNotificationFactory,
                pendingOrderPartiallyFilledNotification,
                pendingOrderFilledNotificationFactory,
                pendingOrderShortTradingNotAllowedNotificationFactory,
                singleStatePopupNotificationFactory,
                pendingOrderTradeNoMoneyPopupNotificationFactory
                )
        {
        }
    }
}
