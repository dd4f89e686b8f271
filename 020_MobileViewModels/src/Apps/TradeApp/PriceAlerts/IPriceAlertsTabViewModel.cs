/*
 * Describes the price alerts tab: a UI-thread collection of alert rows, a cancel-all command with
 * its own visibility flag, and a loading status. Its base interfaces add title, badge and action
 * button roles.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts 
{
    using Analytic;
    using Collections;
    using Commands;
    using Common.ViewModels.Collections;
    using Main.ActionButton;
    using Tabs;

    public interface IPriceAlertsTabViewModel : ITabViewModel, IAnalyticIdProvider, ITitleProvider, IActionButtonOwner, ITitleAndBadgeProvider
    {
        UIThreadCollection<IPriceAlertViewModel> Items { get; }
        IMobileCommand CancelAllCommand { get; }
        bool IsCancelAllVisible { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
    }
}
