/*
 * Keeps a live view of the accounts from the white-label filtered repository, narrowed by a filter
 * on IsHidden; readiness comes from that repository, which is handed to the base class. The view
 * is built once in the constructor, updates from the source are pushed into it by
 * OnAccountUpdated, and Dispose undoes both.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;

namespace Common.Domain.Repositories.Account
{
    /// <summary>
    /// The white-label accounts the user has not hidden. An account update is checked against the
    /// filter again, so hiding or showing an account moves it out of or into the list.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IVisibleLinkedAccountRepository), typeof(VisibleLinkedAccountRepository))]
    public class VisibleLinkedAccountRepository : ReadyStatusWrapper, IVisibleLinkedAccountRepository
    {
        private readonly IWhiteLabelFilteredAccountRepository _whiteLabelFilteredAccountRepository;
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _visibleAccounts;

        public VisibleLinkedAccountRepository(IWhiteLabelFilteredAccountRepository whiteLabelFilteredAccountRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
            : base(whiteLabelFilteredAccountRepository)
        {
            _whiteLabelFilteredAccountRepository = whiteLabelFilteredAccountRepository;
            _visibleAccounts = filteredRepositoryItemsCollectionFactory.Create(
                _whiteLabelFilteredAccountRepository.Accounts,
                new RepositoryItemsRelayFilter<ICIdTraderAccount>(account => !account.IsHidden));
            _whiteLabelFilteredAccountRepository.AccountUpdated += OnAccountUpdated;
        }

        /// <summary>
        /// Returns the filtered collection itself, so callers see later changes without asking
        /// again.
        /// </summary>
        public IRepositoryItems<ICIdTraderAccount> Accounts => _visibleAccounts;

        private void OnAccountUpdated(ICIdTraderAccount account)
        {
            // Only the updated account is filtered again, not the whole list.
            _visibleAccounts.Refresh(account);
        }

        /// <summary>
        /// Unsubscribes before disposing the collection, so no update reaches Refresh on a disposed
        /// collection; the base is disposed last.
        /// </summary>
        public override void Dispose()
        {
            _whiteLabelFilteredAccountRepository.AccountUpdated -= OnAccountUpdated;
            _visibleAccounts.Dispose();
            base.Dispose();
        }
    }
}
