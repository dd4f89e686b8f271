/*
 * Overview tab contract that groups four card view models (ROI, trade statistics, details and
 * followers) with a command to open a related follower.
 */
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderOverviewTabViewModel : ITabViewModel, IAnalyticIdProvider
    {
        IStrategyProviderRoiCardViewModel RoiCardViewModel { get; }
        IStrategyProviderTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        IStrategyProviderDetailsCardViewModel DetailsCardViewModel { get; }
        IStrategyProviderFollowersCardViewModel FollowersCardViewModel { get; }
        IMobileCommand NavigateToRelatedFollowerCommand { get; }
        /// <summary>
        /// A flag a view can bind next to NavigateToRelatedFollowerCommand; the interface itself
        /// does not link the two.
        /// </summary>
        bool CanNavigateToRelatedFollower { get; }
    }
}
