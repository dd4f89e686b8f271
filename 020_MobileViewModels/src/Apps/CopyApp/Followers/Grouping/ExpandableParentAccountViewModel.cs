/*
 * Builds the expandable group for one parent trading account: its items are follower view models
 * for every visible follower that the checking service reports as belonging to this account. The
 * followers are a filtered view over the visible follower repository. Each follower view model is
 * created with the parent account's deposit currency and digits. AccountViewModel describes the
 * parent account itself, and the group starts expanded only if it has followers at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Core.Container;
using Core.Framework.Extension.Application;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using ICIdTraderAccount = Common.Domain.CId.Account.ICIdTraderAccount;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    public sealed class ExpandableParentAccountViewModel : ExpandableViewModelBase<IFollowerViewModel>, IExpandableParentAccountViewModel
    {
        private readonly IFilteredRepositoryItemsCollection<IFollower> _accountFollowers;
        private readonly IDevFailService _devFailService;
        private readonly IViewModelCollection<IFollowerViewModel> _followerViewModels;
        private bool _isDisposed;

        public ExpandableParentAccountViewModel(ICIdTraderAccount parentAccount,
            IVisibleFollowerRepository visibleFollowerRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFollowerViewModelFactory followerViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IParentAccountCheckingService parentAccountCheckingService,
            IFactory<ICIdTraderAccount, IParentAccountSelectorItemViewModel> parentAccountSelectorItemViewModelFactory,
            IDevFailService devFailService) : base(mobileRelayCommandFactory)
        {
            _devFailService = devFailService;
            // The display name is the trader login rendered as text.
            Name = parentAccount.TraderLogin.ToString();
            _accountFollowers = filteredRepositoryItemsCollectionFactory.Create(visibleFollowerRepository.Followers,
                new RepositoryItemsRelayFilter<IFollower>(follower =>
                {
                    return parentAccountCheckingService.CheckIfAccountIsParentForFollower(parentAccount, follower);
                }));
            _followerViewModels = viewModelCollectionFactory.Create(_accountFollowers,
                follower =>
                {
                    return followerViewModelFactory.Create(follower, parentAccount.DepositCurrency,
                        parentAccount.DepositCurrencyDigits);
                });
            AccountViewModel = parentAccountSelectorItemViewModelFactory.Create(parentAccount);
            // This is evaluated once at construction from the followers that match at that moment.
            IsExpanded = _accountFollowers.Any();
        }

        public string Name { get; }

        public override IEnumerable<IFollowerViewModel> Items
        {
            get { return _followerViewModels; }
        }

        public IParentAccountSelectorItemViewModel AccountViewModel { get; }

        public override void Dispose()
        {
            // A second Dispose is reported through the dev fail service and then returns, so the
            // children are never disposed twice.
            if (_isDisposed)
            {
                _devFailService.FailIfNeeded("Unwanted second dispose");
                return;
            }

            _isDisposed = true;
            // Children are disposed first, with the follower view models going before the filtered
            // collection they are built from.
            AccountViewModel.Dispose();
            _followerViewModels.Dispose();
            _accountFollowers.Dispose();
            base.Dispose();
        }
    }
}
