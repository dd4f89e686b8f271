/*
 * Performance tab of the follower details screen. It builds card view models for general data,
 * trade statistics and ROI from the follower context, and adds a strategy provider details card
 * only when a provider context is given. It exposes a command that pushes the strategy provider
 * details screen, plus a calculated flag telling whether that navigation is possible. The flag is
 * refreshed on every follower or strategy update, and Dispose removes that subscription and
 * disposes the cards and the command.
 */
using System.Collections.Generic;
using Common.Domain.Analytic;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;
using StrategyProviderStatus = Mobile.Domain.Copy.StrategyProviders.StrategyProviderStatus;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    /// <summary>
    /// Exported only under the interface type, which is the type mapped to the Performance tab
    /// kind.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowerPerformanceTabViewModel))]
    public class FollowerPerformanceTabViewModel : TabOrScreenViewModel, IFollowerPerformanceTabViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly ICalculatedField<bool> _canNavigateToRelatedStrategyProviderField;
        /// <summary>
        /// Not owned here: this tab subscribes to one of its events but never disposes it.
        /// </summary>
        private readonly IFollowerContext _followerContext;
        private readonly INavigationService _navigationService;

        public FollowerPerformanceTabViewModel(
            IFollowerContext followerContext, IStrategyProviderContext strategyProviderContext,
            IFactory<IFollowerContext, IFollowerGeneralCardViewModel> followerGeneralCardViewModelFactory,
            IFactory<IFollowerContext, IFollowerRoiCardViewModel> followerRoiCardViewModelFactory,
            IFactory<IFollowerContext, IFollowerTradeStatisticCardViewModel> followerTradeStatisticViewModelFactory,
            IFactory<IStrategyProviderContext, IStrategyProviderDetailsCardViewModel> strategyProviderDetailsCardViewModelFactory,
            INavigationService navigationService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAnalyticService analyticService)
        {
            _followerContext = followerContext;
            _navigationService = navigationService;
            _analyticService = analyticService;

            GeneralCardViewModel = followerGeneralCardViewModelFactory.Create(followerContext);
            TradeStatisticCardViewModel = followerTradeStatisticViewModelFactory.Create(followerContext);
            RoiCardViewModel = followerRoiCardViewModelFactory.Create(followerContext);

            // A null context, passed when the provider is disabled, leaves the details card null;
            // Dispose uses a null check for it.
            if (strategyProviderContext != null)
                StrategyProviderDetailsCardViewModel =
                    strategyProviderDetailsCardViewModelFactory.Create(strategyProviderContext);

            NavigateToRelatedStrategyProviderCommand = mobileRelayCommandFactory
                .Create(NavigateToRelatedStrategyProvider);

            // True while the follower's provider is not disabled; it is re-evaluated through the
            // subscription below.
            _canNavigateToRelatedStrategyProviderField = this.CreateCalculatedField(
                nameof(CanNavigateToRelatedStrategyProvider),
                () => _followerContext.Follower.StrategyProvider.Status != StrategyProviderStatus.Disabled);

            // The method group makes a delegate with the same target and method as the one used in
            // Dispose, so the later -= matches and removes it.
            _followerContext.FollowerOrStrategyUpdated += _canNavigateToRelatedStrategyProviderField.Refresh;
        }

        /// <summary>
        /// Fixed screen identifier used for analytics.
        /// </summary>
        public string AnalyticScreenId { get; } = "FollowerPerformance";

        public string Title { get; } = MobileStrings.Performance;

        /// <summary>
        /// This tab shows no info message.
        /// </summary>
        public string TabInfoMessage => null;

        /// <summary>
        /// No toolbar items are ever added, so the list stays empty.
        /// </summary>
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
            new List<IToolbarItemViewModel>();

        public IFollowerGeneralCardViewModel GeneralCardViewModel { get; }
        public IFollowerRoiCardViewModel RoiCardViewModel { get; }
        public IFollowerTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        public IStrategyProviderDetailsCardViewModel StrategyProviderDetailsCardViewModel { get; }
        public IMobileCommand NavigateToRelatedStrategyProviderCommand { get; }
        public bool CanNavigateToRelatedStrategyProvider => _canNavigateToRelatedStrategyProviderField.Value;

        /// <summary>
        /// Checks the provider status again when executed, so a disabled provider produces neither
        /// the tap event nor navigation. Otherwise it tracks the tap and then pushes the provider
        /// details screen for the provider's id.
        /// </summary>
        private void NavigateToRelatedStrategyProvider()
        {
            if (_followerContext.Follower.StrategyProvider.Status == StrategyProviderStatus.Disabled)
                return;
            
            _analyticService.Track(new GoToStrategyTapEvent());
            
            var strategyProviderId = _followerContext.Follower.StrategyProvider.Id;

            _navigationService.Push(typeof(StrategyProviderDetailsTabbedViewModel),
                StrategyProviderDetailsTabbedViewModelParameters.Create(strategyProviderId));
        }

        /// <summary>
        /// Unsubscribes first, so a later update cannot refresh a field of a disposed tab.
        /// </summary>
        public void Dispose()
        {
            _followerContext.FollowerOrStrategyUpdated -= _canNavigateToRelatedStrategyProviderField.Refresh;
            GeneralCardViewModel.Dispose();
            TradeStatisticCardViewModel.Dispose();
            RoiCardViewModel.Dispose();
            StrategyProviderDetailsCardViewModel?.Dispose();
            NavigateToRelatedStrategyProviderCommand.Dispose();
        }
    }
}
