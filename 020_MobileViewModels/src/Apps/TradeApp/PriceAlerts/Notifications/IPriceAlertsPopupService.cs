/*
 * Declares no members and extends no other interface; it is a bare type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.Notifications
{
    public interface IPriceAlertsPopupService
    {
    }
}
