/*
 * Keeps one selector item per broker name found among the parent accounts, and updates the items
 * as accounts are added, removed or cleared. The constructor seeds the items from the current
 * accounts and then registers as a listener on the account collection. Dispose unregisters that
 * listener before disposing the base.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector {
    [Export(InstanceKind.Single, "Copy", typeof(IBrokersRepository))]
    public class BrokersRepository
        : ReadyStatusWrapper,
          IBrokersRepository,
          IRepositoryItemsEventsListener<ICIdTraderAccount> {
        private readonly IRepositoryItemsCollection<BrokerAccountSelectorItem> _items;
        private readonly IParentAccountsRepository _parentAccountsRepository;

        public BrokersRepository(
            IParentAccountsRepository parentAccountsRepository,
            IRepositoryItemsCollectionFactory itemsCollectionFactory) : base(parentAccountsRepository) {
            _parentAccountsRepository = parentAccountsRepository;
            _items = itemsCollectionFactory.Create<BrokerAccountSelectorItem>();
            OnItemsAdded(parentAccountsRepository.Accounts);
            _parentAccountsRepository.Accounts.ItemsEvents.AddListener(this, verifyListenerIsUnique: true);
        }

        public IRepositoryItems<BrokerAccountSelectorItem> Items => _items;

        public void OnCollectionCleared() {
            _items.Clear();
        }

        /// <summary>
        /// Groups the incoming accounts by broker name and keeps the first account of each group as
        /// its representative. It then skips brokers that already have an item. For example, adding
        /// accounts of brokers A, A and B when A already has an item adds a single item, for B.
        /// </summary>
        public void OnItemsAdded(IReadOnlyCollection<ICIdTraderAccount> accounts) {
            var newAccounts = accounts.GroupBy(account => account.BrokerName)
                                      .Select(grouping => grouping.First())
                                      .Where(
                                          account => _items.All(item => item.Account.BrokerName != account.BrokerName))
                                      .ToArray();
            _items.AddRange(newAccounts.Select(a => new BrokerAccountSelectorItem(a)));
        }

        /// <summary>
        /// The removed accounts passed in are not inspected. An item is dropped only when no
        /// account still in the parent repository has its broker name, so removing one of two
        /// accounts of the same broker keeps the item.
        /// </summary>
        public void OnItemsRemoved(IReadOnlyCollection<ICIdTraderAccount> a) {
            var removedItems = _items
                               .Where(item =>
                                          _parentAccountsRepository.Accounts.All(
                                              e => e.BrokerName != item.Account.BrokerName))
                               .ToArray();
            _items.RemoveRange(removedItems);
        }

        public override void Dispose() {
            _parentAccountsRepository.Accounts.ItemsEvents.RemoveListener(this);
            base.Dispose();
        }
    }
}
