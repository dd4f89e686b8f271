/*
 * Drives the copying tab. It lists only brokers that have a parent account with a visible
 * follower, shows them sorted in an expandable collection, and exposes a badge with the number of
 * visible followers plus a loading flag. Broker items from the brokers repository are filtered by
 * HasSubItems, mapped to broker view models, ordered by Sort and adapted for the UI thread. A
 * change to parent accounts or visible followers runs Refresh, which recomputes the loading flag
 * and badge and reapplies the broker filter; readiness changes recompute only the loading flag.
 * Dispose detaches these four handlers and disposes the collections and toolbar items.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    using System;
    using System.Collections.Generic;
    using Apps.CopyApp.Followers.Grouping;
    using Base;
    using Collections;
    using Common.Domain.CId.Account;
    using Common.Domain.Extensions;
    using Common.Domain.Parameters;
    using Common.Domain.Repositories.Collections.Filtering;
    using Common.ViewModels.Collections.Sorting;
    using Common.ViewModels.Threading;
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;
    using Domain.Copy.Followers;
    using Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
    using EmailStatements;
    using LocalizedStrings;
    using Mobile.Domain.Copy.StrategyProviders;
    using Mobile.ViewModels.TabToolbarItems;
    using Tabs;
    using TabToolbarItems;

    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowersTabViewModel))]
    public partial class FollowersTabViewModel : TabOrScreenViewModel, IFollowersTabViewModel
    {
        private readonly ICalculatedField<string> _badgeTextField;
        /// <summary>
        /// Broker items narrowed by HasSubItems. Refresh must reapply the filter, because its
        /// result depends on accounts and followers rather than on the broker items themselves.
        /// </summary>
        private readonly IFilteredRepositoryItemsCollection<BrokerAccountSelectorItem> _currentBrokerItems;
        private readonly ICalculatedField<bool> _isLoading;
        private readonly IParentAccountsRepository _parentAccountsRepository;
        private readonly IServerParametersService _serverParametersService;
        private readonly IVisibleFollowerRepository _visibleFollowerRepository;

        public FollowersTabViewModel(
            IVisibleFollowerRepository visibleFollowerRepository,
            Common.ViewModels.Collections.IViewModelCollectionFactory viewModelCollectionFactory,
            IBrokersRepository brokersRepository,
            IParentAccountsRepository parentAccountsRepository,
            IFollowerGroupsViewModelsFactory followerGroupsViewModelsFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            IFactory<IFollowersFilterToolbarItemViewModel> followersFilterToolbarItemViewModelFactory,
            IFactory<IFollowersToolbarMenuItemViewModel> followersMenuItemViewModelFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IServerParametersService serverParametersService)
        {
            _visibleFollowerRepository = visibleFollowerRepository;
            _parentAccountsRepository = parentAccountsRepository;
            _serverParametersService = serverParametersService;

            _badgeTextField =
                CalculatedFields.CreateCalculatedField<string>(this, nameof(BadgeText), CalculateBadgeText);

            // Filter button first, then the menu button; both are disposed with the tab.
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel>
                                                    {
                                                        followersFilterToolbarItemViewModelFactory.Create(),
                                                        followersMenuItemViewModelFactory.Create()
                                                    };

            _currentBrokerItems =
                filteredRepositoryItemsCollectionFactory.Create(
                    brokersRepository.Items,
                    new RepositoryItemsRelayFilter<BrokerAccountSelectorItem>(HasSubItems));

            // Each filtered broker item becomes a broker view model from the group factory, and
            // the collection is ordered with Sort.
            var brokerViewModels =
                viewModelCollectionFactory.CreateSorted<BrokerAccountSelectorItem, IBrokerViewModel>(
                    _currentBrokerItems,
                    followerGroupsViewModelsFactory.CreateBrokerViewModel,
                    new ItemsRelayComparer<IBrokerViewModel>(Sort));

            BrokersExpandableCollection =
                expandableCollectionAdapterFactory.Create<object>(brokerViewModels).AsUIThreadCollection();

            // Accounts and followers both feed HasSubItems, the badge and the loading flag, so a
            // change to either runs the full Refresh.
            _parentAccountsRepository.Accounts.Changed += Refresh;
            _parentAccountsRepository.IsReadyChanged += RefreshIsLoading;
            _visibleFollowerRepository.Followers.Changed += Refresh;
            _visibleFollowerRepository.IsReadyChanged += RefreshIsLoading;

            _isLoading = CalculatedFields.CreateCalculatedField(this,
                                                                nameof(IsLoading),
                                                                CalculateIsLoading);
        }

        private bool CalculateIsLoading()
        {
            // Each side counts as loading only while it has no items and is not yet ready. An
            // empty but ready repository is not loading, and neither is a non-empty one that is
            // still getting ready. Example: no followers and not ready gives true even when the
            // brokers side is ready.
            var followersIsLoading = _visibleFollowerRepository.Followers.IsEmpty() && _visibleFollowerRepository.IsNotReady();
            var brokersIsLoading = _parentAccountsRepository.Accounts.IsEmpty() && _parentAccountsRepository.IsNotReady();

            return followersIsLoading || brokersIsLoading;
        }

        /// <summary>
        /// The loading flag is refreshed first, then the badge, then the broker filter.
        /// </summary>
        private void Refresh()
        {
            RefreshIsLoading();

            _badgeTextField.Refresh();
            _currentBrokerItems.Refresh();
        }

        private void RefreshIsLoading()
        {
            _isLoading.Refresh();
        }

        /// <summary>
        /// A broker gets a group only when one of its parent accounts has a visible follower, the
        /// same rule the broker group applies to its accounts.
        /// </summary>
        private bool HasSubItems(BrokerAccountSelectorItem brokerItem)
        {
            return _parentAccountsRepository.Accounts.Any(account =>
                account.BrokerName == brokerItem.Account.BrokerName &&
                _visibleFollowerRepository.HasVisibleFollower(account));
        }

        /// <summary>
        /// No badge without visible followers; otherwise their number, e.g. "3".
        /// </summary>
        private string CalculateBadgeText()
        {
            var followersCount = _visibleFollowerRepository.Followers.Count();

            return followersCount <= 0 ? null : followersCount.ToString();
        }

        /// <summary>
        /// The broker named by ImmutableSimplifiedBrokerName sorts ahead of any other broker. All
        /// other names use ordinal order, so "Zeta" comes before "alpha" because uppercase letters
        /// have lower code points.
        /// </summary>
        private int Sort(IBrokerViewModel leftViewModel, IBrokerViewModel rightViewModel)
        {
            if (leftViewModel.BrokerName == _serverParametersService.ImmutableSimplifiedBrokerName)
            {
                return -1;
            }

            if (rightViewModel.BrokerName == _serverParametersService.ImmutableSimplifiedBrokerName)
            {
                return 1;
            }

            return string.Compare(leftViewModel.BrokerName, rightViewModel.BrokerName, StringComparison.Ordinal);
        }

        public string AnalyticScreenId { get; } = "Copying";
        public string Title { get; } = MobileStrings.Copying;
        public IExpandableCollectionAdapter BrokersExpandableCollection { get; }

        public bool IsLoading => _isLoading.Value;

        /// <summary>
        /// Always null; this tab has no info message of its own.
        /// </summary>
        public string TabInfoMessage => null;
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
        public string BadgeText => _badgeTextField.Value;

        /// <summary>
        /// Removes exactly the four handlers added in the constructor, then disposes the owned
        /// filtered items, toolbar items and adapter.
        /// </summary>
        public void Dispose()
        {
            _parentAccountsRepository.Accounts.Changed -= Refresh;
            _visibleFollowerRepository.Followers.Changed -= Refresh;
            _visibleFollowerRepository.IsReadyChanged -= RefreshIsLoading;
            _parentAccountsRepository.IsReadyChanged -= RefreshIsLoading;
            _currentBrokerItems.Dispose();
            TabToolbarItemViewModelCollection.DisposeAll();
            BrokersExpandableCollection.Dispose();
        }
    }
}
