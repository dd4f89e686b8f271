/*
 * Performance tab for a follower, made of four cards: general, ROI chart, trade statistics and the
 * related strategy provider's details. It also offers a command that navigates to that provider,
 * with a flag saying whether it can.
 */
using System;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    public interface IFollowerPerformanceTabViewModel : ITabViewModel, IDisposable
    {
        IFollowerGeneralCardViewModel GeneralCardViewModel { get; }
        IFollowerRoiCardViewModel RoiCardViewModel { get; }
        IFollowerTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        IStrategyProviderDetailsCardViewModel StrategyProviderDetailsCardViewModel { get; }

        IMobileCommand NavigateToRelatedStrategyProviderCommand { get; }
        /// <summary>
        /// Views can read this flag to decide whether to offer
        /// NavigateToRelatedStrategyProviderCommand.
        /// </summary>
        bool CanNavigateToRelatedStrategyProvider { get; }
    }
}
