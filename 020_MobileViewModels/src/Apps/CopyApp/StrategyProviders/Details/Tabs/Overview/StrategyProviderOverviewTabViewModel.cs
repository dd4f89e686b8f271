/*
 * Assembles the overview tab for one strategy provider. It creates the ROI, trade statistic,
 * details and followers cards, plus favorite and share toolbar items, each from the same provider
 * context. It also offers a command that opens the details of the follower in the follower
 * repository whose strategy provider matches this one, and a CanNavigateToRelatedFollower flag
 * held in a calculated field. That field is refreshed whenever the repository's items change, its
 * readiness changes, or the provider in the context is updated or replaced. Dispose removes each
 * of these subscriptions and disposes the child view models, the command and the toolbar items.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderOverviewTabViewModel))]
    public class StrategyProviderOverviewTabViewModel : TabOrScreenViewModel, IStrategyProviderOverviewTabViewModel
    {
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// Holds the result of CalculateCanNavigateToRelatedFollower; it is exposed through
        /// CanNavigateToRelatedFollower and recomputed when Refresh is called.
        /// </summary>
        private readonly ICalculatedField<bool> _canNavigateToRelatedFollowerField;
        private readonly IFollowerRepository _followerRepository;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Kept in a field so the same listener instance can be removed in Dispose.
        /// </summary>
        private readonly RepositoryItemsEventsListener<IFollower> _repositoryItemsEventsListener;
        private readonly IStrategyProviderContext _strategyProviderContext;

        public StrategyProviderOverviewTabViewModel(IStrategyProviderContext strategyProviderContext,
            Core.Container.IFactory<IStrategyProviderContext, IStrategyProviderRoiCardViewModel>
                strategyProviderRoiCardViewModelFactory,
            Core.Container.IFactory<IStrategyProviderContext, IStrategyProviderTradeStatisticCardViewModel>
                strategyProviderTradeStatisticViewModelFactory,
            Core.Container.IFactory<IStrategyProviderContext, IStrategyProviderDetailsCardViewModel>
                strategyProviderDetailsCardViewModelFactory,
            Core.Container.IFactory<IStrategyProviderContext, IStrategyProviderFollowersCardViewModel>
                strategyProviderFollowersCardViewModelFactory,
            Core.Container.IFactory<IStrategyProviderContext, IStrategyProvidersAddToFavoritesToolbarItemViewModel>
                strategyProvidersAddToFavoritesToolbarItemViewModelFactory,
            Core.Container.IFactory<IStrategyProviderContext, IStrategyProvidersShareToolbarItemViewModel>
                strategyProvidersShareToolbarItemViewModelFactory,
            IFollowerRepository followerRepository,
            INavigationService navigationService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAnalyticService analyticService)
        {
            _strategyProviderContext = strategyProviderContext;
            _followerRepository = followerRepository;
            _navigationService = navigationService;
            _analyticService = analyticService;
            // Every card receives the same context, so they all work from the provider it
            // currently holds.
            TradeStatisticCardViewModel = strategyProviderTradeStatisticViewModelFactory.Create(strategyProviderContext);
            DetailsCardViewModel = strategyProviderDetailsCardViewModelFactory.Create(strategyProviderContext);
            FollowersCardViewModel = strategyProviderFollowersCardViewModelFactory.Create(strategyProviderContext);
            RoiCardViewModel = strategyProviderRoiCardViewModelFactory.Create(strategyProviderContext);

            // Toolbar items created and owned by this tab; Dispose disposes the whole list.
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel>
            {
                strategyProvidersAddToFavoritesToolbarItemViewModelFactory.Create(_strategyProviderContext),
                strategyProvidersShareToolbarItemViewModelFactory.Create(_strategyProviderContext)
            };

            NavigateToRelatedFollowerCommand = mobileRelayCommandFactory.Create(NavigateToRelatedFollower);

            _canNavigateToRelatedFollowerField = CalculatedFields.CreateCalculatedField(this,
                nameof(CanNavigateToRelatedFollower), CalculateCanNavigateToRelatedFollower);

            // Each of the three callbacks ignores its argument and simply refreshes the navigation
            // flag, since any change to the follower set can add or remove the related follower.
            _repositoryItemsEventsListener = new RepositoryItemsEventsListener<IFollower>(
                _ => _canNavigateToRelatedFollowerField.Refresh(),
                _ => _canNavigateToRelatedFollowerField.Refresh(), () => _canNavigateToRelatedFollowerField.Refresh());

            // Each subscription here has a matching removal in Dispose that uses the same method
            // group. Delegates built from the same instance and method compare equal, so the
            // removal takes effect.
            _followerRepository.Followers.ItemsEvents.AddListener(_repositoryItemsEventsListener);
            _followerRepository.IsReadyChanged += _canNavigateToRelatedFollowerField.Refresh;

            // Provider updates matter because the status checked for Disabled can change, and a
            // replaced provider changes the Id being matched.
            _strategyProviderContext.StrategyProviderUpdated += _canNavigateToRelatedFollowerField.Refresh;
            _strategyProviderContext.StrategyProviderChanged += _canNavigateToRelatedFollowerField.Refresh;
        }

        public string AnalyticScreenId { get; } = "StrategyProviderOverview";

        public string TabInfoMessage => null;
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        public string Title { get; } = MobileStrings.Overview;

        public IStrategyProviderRoiCardViewModel RoiCardViewModel { get; }
        public IStrategyProviderTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }
        public IStrategyProviderDetailsCardViewModel DetailsCardViewModel { get; }
        public IStrategyProviderFollowersCardViewModel FollowersCardViewModel { get; }
        public IMobileCommand NavigateToRelatedFollowerCommand { get; }
        public bool CanNavigateToRelatedFollower => _canNavigateToRelatedFollowerField.Value;

        private bool CalculateCanNavigateToRelatedFollower()
        {
            // A disabled provider never allows navigation, even when a matching follower exists.
            if (_strategyProviderContext.StrategyProvider.Status == StrategyProviderStatus.Disabled)
            {
                return false;
            }
            return GetRelatedFollower() != null;
        }

        /// <summary>
        /// Looks the follower up again when tapped instead of relying on the cached flag, and does
        /// nothing if none is found.
        /// </summary>
        private void NavigateToRelatedFollower()
        {
            IFollower follower = GetRelatedFollower();
            if (follower == null)
            {
                return;
            }
            // The tap event is tracked only when navigation actually happens, just before the
            // follower details screen is pushed with the follower's Id.
            _analyticService.Track(new GoToInvestmentTapEvent());
            _navigationService.Push(typeof(FollowerDetailsViewModel),
                FollowerDetailsViewModelParameters.Create(follower.Id));
        }

        private IFollower GetRelatedFollower()
        {
            // Returns null while the repository is not ready, which keeps the flag false until
            // IsReadyChanged triggers a refresh.
            if (_followerRepository.IsNotReady())
            {
                return null;
            }

            long strategyProviderId = _strategyProviderContext.StrategyProvider.Id;
            // Picks the first follower whose strategy provider Id equals the context's provider
            // Id; any later matches are ignored.
            return _followerRepository.Followers.FirstOrDefault(f =>
                f.StrategyProvider.Id == strategyProviderId);
        }

        public void Dispose()
        {
            // Mirrors the four subscriptions made in the constructor before the owned children are
            // disposed.
            _followerRepository.Followers.ItemsEvents.RemoveListener(_repositoryItemsEventsListener);
            _followerRepository.IsReadyChanged -= _canNavigateToRelatedFollowerField.Refresh;

            _strategyProviderContext.StrategyProviderUpdated -= _canNavigateToRelatedFollowerField.Refresh;
            _strategyProviderContext.StrategyProviderChanged -= _canNavigateToRelatedFollowerField.Refresh;

            // The cards, command and toolbar items are all created by this view model, so it
            // disposes them.
            TradeStatisticCardViewModel.Dispose();
            DetailsCardViewModel.Dispose();
            FollowersCardViewModel.Dispose();
            RoiCardViewModel.Dispose();
            NavigateToRelatedFollowerCommand.Dispose();
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }
}
