/*
 * Error popup shown when a pending order is rejected for lack of funds. The caption is a fixed
 * localized string, and the description carries only the order id, read from the stored order on
 * each access.
 */
using Common.Domain.PopupNotifications;
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.PopupNotification
{
    [Export(InstanceKind.PerDependency, typeof(IPendingOrderTradeNoMoneyPopupNotification))]
    public class PendingOrderTradeNoMoneyPopupNotification : SingleStatePopupNotificationBase, IPendingOrderTradeNoMoneyPopupNotification
    {
        private readonly IOrder _order;

        public PendingOrderTradeNoMoneyPopupNotification(
            IOrder order,
            IPopupNotificationService popupNotificationService) 
            : base(popupNotificationService, PopupNotificationState.Error)
        {
            _order = order;
        }

        public override string Caption => MobileStrings.OrderRejected;

        public override string Description => string.Format(MobileStrings.YourOrderWithID_0_WasRejectedNotEnoughFunds, _order.Id);
    }
}
