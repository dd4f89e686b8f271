/*
 * Builds the expandable group for one broker in the copy followers list: its items are view models
 * for that broker's parent trading accounts that currently have a visible follower, sorted by the
 * injected comparer. The constructor wires a filtered view over the parent accounts repository and
 * a sorted view-model collection on top of it. It also starts an asynchronous plant status lookup
 * whose result fills PlantStatusTitle and InfoTooltipCommand later. Follower changes re-trigger
 * the account filter, and Dispose tears these pieces down roughly in reverse order of creation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    public sealed class BrokerViewModel : ExpandableViewModelBase<IExpandableParentAccountViewModel>, IBrokerViewModel
    {
        private readonly IViewModelCollection<IExpandableParentAccountViewModel> _accountViewModels;
        private readonly BrokerAccountSelectorItem _brokerAccountSelectorItem;
        /// <summary>
        /// The relay filter wraps FilterAccounts and is kept as a field so that the same instance
        /// can be raised on follower changes and unsubscribed in Dispose.
        /// </summary>
        private readonly RepositoryItemsRelayFilter<ICIdTraderAccount> _currentBrokerParentAccountsWithFollowerFilter;
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _filteredVisibleItems;
        private readonly ISingularAsyncOperation _getPlantStatusOperation;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IFactory<PlantStatus, IPlantStatusTooltipNotification> _plantStatusNotificationFactory;
        private readonly IPlantStatusProvider _plantStatusProvider;
        private readonly IVisibleFollowerRepository _visibleFollowerRepository;
        /// <summary>
        /// Both backing fields stay null until the plant status lookup returns a value; they are
        /// set through SetProperty because they change after construction.
        /// </summary>
        private IMobileCommand _infoTooltipCommand;
        private string _plantStatusTitle;

        public BrokerViewModel(BrokerAccountSelectorItem brokerAccountSelectorItem,
            IParentAccountsRepository parentAccountsRepository,
            IVisibleFollowerRepository visibleFollowerRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFollowerGroupsViewModelsFactory followerGroupsViewModelsFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<PlantStatus, IPlantStatusTooltipNotification> plantStatusNotificationFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory, ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IBrokerViewModelItemsComparer brokerViewModelItemsComparer, IPlantStatusProvider plantStatusProvider) : base(mobileRelayCommandFactory)
        {
            _brokerAccountSelectorItem = brokerAccountSelectorItem;
            _visibleFollowerRepository = visibleFollowerRepository;
            _plantStatusNotificationFactory = plantStatusNotificationFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _plantStatusProvider = plantStatusProvider;
            // Name takes the broker title, while BrokerName holds the broker name that
            // FilterAccounts matches against.
            Name = _brokerAccountSelectorItem.Account.BrokerTitle;
            BrokerName = _brokerAccountSelectorItem.Account.BrokerName;

            _currentBrokerParentAccountsWithFollowerFilter = new RepositoryItemsRelayFilter<ICIdTraderAccount>(FilterAccounts);
            // The filtered collection spans all parent accounts; FilterAccounts drops those of
            // other brokers and those without a visible follower.
            _filteredVisibleItems = filteredRepositoryItemsCollectionFactory.Create(parentAccountsRepository.Accounts, _currentBrokerParentAccountsWithFollowerFilter);
            // Each remaining account becomes an expandable parent account view model, ordered live
            // first, then by name, then by login.
            _accountViewModels = viewModelCollectionFactory.CreateSorted(_filteredVisibleItems, followerGroupsViewModelsFactory.CreateExpandableParentAccountViewModel, brokerViewModelItemsComparer);
            
            // The lookup runs as a singular operation that supplies the cancellation token to
            // GetPlantStatusAsync, and it is started once from the constructor.
            _getPlantStatusOperation = singularAsyncOperationFactory.Create(GetPlantStatusAsync);
            _getPlantStatusOperation.Start(null);

            // FilterAccounts depends on follower visibility, not only on account fields, so
            // follower changes must raise the filter for accounts to enter or leave the list.
            _visibleFollowerRepository.Followers.Changed += _currentBrokerParentAccountsWithFollowerFilter.RaiseFilterChanged;
            IsExpanded = true;
        }

        public override IEnumerable<IExpandableParentAccountViewModel> Items
        {
            get { return _accountViewModels; }
        }

        public string Name { get; }

        public string BrokerName { get; }

        public string PlantStatusTitle
        {
            get { return _plantStatusTitle; }
            private set { SetProperty(ref _plantStatusTitle, value); }
        }

        public IMobileCommand InfoTooltipCommand
        {
            get { return _infoTooltipCommand; }
            private set { SetProperty(ref _infoTooltipCommand, value); }
        }

        /// <summary>
        /// Example: an account of this broker with no visible follower gives false and stays out of
        /// the group.
        /// </summary>
        private bool FilterAccounts(ICIdTraderAccount account)
        {
            return account.BrokerName == _brokerAccountSelectorItem.Account.BrokerName &&
                   _visibleFollowerRepository.HasVisibleFollower(account);
        }

        private async Task GetPlantStatusAsync(IPublicCancellationToken cancellationToken)
        {
            var plantStatus = await
                _plantStatusProvider.GetPlantStatusAsync(_brokerAccountSelectorItem.Account.PlantId, cancellationToken);
            // With no value, the method returns and leaves the title and the command null, so no
            // tooltip is offered.
            if (!plantStatus.HasValue)
            {
                return;
            }

            // ToPlantStatusTitle returns null for statuses such as Registered, so the title can be
            // empty while the command is still created; its tooltip then shows the inactive broker
            // caption.
            PlantStatusTitle = plantStatus.Value.ToPlantStatusTitle();
            var plantStatusNotification = _plantStatusNotificationFactory.Create(plantStatus.Value);
            // The command can always execute and simply shows the notification built for this
            // status.
            InfoTooltipCommand = _mobileRelayCommandFactory.Create(plantStatusNotification.Show, canExecute: () => true);
        }

        public override void Dispose()
        {
            // Unsubscribe first so that follower changes arriving during teardown no longer raise
            // the filter on collections that are about to be disposed.
            _visibleFollowerRepository.Followers.Changed -= _currentBrokerParentAccountsWithFollowerFilter.RaiseFilterChanged;
            _getPlantStatusOperation.Dispose();
            // The null-conditional is needed because the command exists only if a status value
            // arrived.
            InfoTooltipCommand?.Dispose();
            // The view models are disposed before the filtered collection that feeds them.
            _accountViewModels.Dispose();
            _filteredVisibleItems.Dispose();

            base.Dispose();
        }
    }
}
