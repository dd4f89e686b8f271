/*
 * Bonuses tab contract: a UI-thread collection of bonus rows, a loading status and the summary
 * page view model.
 */
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IMainBonusesTabViewModel : ITabViewModel, IAnalyticIdProvider
    {
        UIThreadCollection<IBonusViewModel> Items { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        IBonusesPageViewModel BonusesPageViewModel { get; }
    }
}
