/*
 * Maintains the items offered by the copy account selector. It keeps one parent item per filtered
 * parent account and one broker item per broker name, with each broker represented by its first
 * account. SetItems runs on construction and whenever the filtered accounts change or the parent
 * repository's readiness changes. It removes stale entries, adds missing ones and then raises
 * ItemsChanged.
 */
using System;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Infrastructure.Copy.Followers.Account
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(ICopyAccountSelectorItemsRepository))]
    public sealed class CopyAccountSelectorItemsRepository : ICopyAccountSelectorItemsRepository
    {
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _filteredCIdTraderAccounts;
        private readonly IParentAccountsRepository _parentAccountsRepository;

        public IRepositoryItemsCollection<IAccountSelectorItem> Items { get; }

        public event Action ItemsChanged;

        public CopyAccountSelectorItemsRepository(
            IRepositoryItemsFilter<ICIdTraderAccount> filter,
            IParentAccountsRepository parentAccountsRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _parentAccountsRepository = parentAccountsRepository;
            _filteredCIdTraderAccounts = filteredRepositoryItemsCollectionFactory.Create(parentAccountsRepository.Accounts, filter);
            Items = repositoryItemsCollectionFactory.Create<IAccountSelectorItem>();

            _filteredCIdTraderAccounts.Changed += SetItems;
            _parentAccountsRepository.IsReadyChanged += SetItems;

            // Initial fill. If the parent repository is not ready yet, this does nothing, and the
            // IsReadyChanged subscription fills the list later.
            SetItems();
        }

        private void SetItems()
        {
            // While not ready, existing items are left as they are and ItemsChanged is not raised.
            if (!_parentAccountsRepository.IsReady)
                return;

            // Items are diffed by PellaroTraderAccountId instead of rebuilt, so unchanged entries
            // keep their instances.
            var parentItemsToAdd = _filteredCIdTraderAccounts
                .Where(a => !Items.Where(i => i is ParentAccountItem).Any(i => i.Account.PellaroTraderAccountId == a.PellaroTraderAccountId))
                .ToArray();

            var parentItemsToRemove = Items
                .Where(i => i is ParentAccountItem)
                .Where(i => _filteredCIdTraderAccounts.All(a => a.PellaroTraderAccountId != i.Account.PellaroTraderAccountId))
                .ToArray();

            // GroupBy keeps first-seen order. For example, accounts A1 (BrokerX), A2 (BrokerX) and
            // B1 (BrokerY) yield broker items for A1 and B1.
            var requiredBrokerItems = _filteredCIdTraderAccounts
                .GroupBy(account => account.BrokerName)
                .Select(grouping => grouping.First())
                .ToArray();

            var brokerItemsToAdd = requiredBrokerItems
                .Where(a => !Items.Where(i => i is BrokerAccountSelectorItem).Any(i => i.Account.PellaroTraderAccountId == a.PellaroTraderAccountId))
                .ToArray();

            // Broker items are matched by their representative account's id. If a broker's first
            // account changes, its old broker item is removed and a new one is added.
            var brokerItemsToRemove = Items
                .Where(i => i is BrokerAccountSelectorItem)
                .Where(i => requiredBrokerItems.All(a => a.PellaroTraderAccountId != i.Account.PellaroTraderAccountId))
                .ToArray();

            // All four sets were materialized with ToArray before Items is touched, so these
            // removals do not affect what gets added.
            Items.RemoveRange(parentItemsToRemove);
            Items.RemoveRange(brokerItemsToRemove);

            Items.AddRange(parentItemsToAdd.Select(a => new ParentAccountItem(a)));
            Items.AddRange(brokerItemsToAdd.Select(a => new BrokerAccountSelectorItem(a)));

            // Raised on every ready pass, even when nothing was added or removed.
            ItemsChanged.Raise();
        }

        /// <summary>
        /// Disposes the filtered collection created in the constructor and detaches both handlers.
        /// Items is not disposed here.
        /// </summary>
        public void Dispose()
        {
            _filteredCIdTraderAccounts.Dispose();
            _filteredCIdTraderAccounts.Changed -= SetItems;
            _parentAccountsRepository.IsReadyChanged -= SetItems;
        }
    }
}
