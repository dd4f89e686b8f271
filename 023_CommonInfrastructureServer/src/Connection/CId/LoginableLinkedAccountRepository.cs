/*
 * Narrows the white-label account set to the accounts that may log in, meaning every account whose
 * AccountAccessRights is not NoLogin. It does this with a filtered collection built by the
 * factory. Update events from the white-label repository first refresh the filter and are then
 * forwarded only for accounts that pass it. Readiness follows the white-label repository.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Connection.CId
{
    [Export(InstanceKind.Single, typeof(ILoginableLinkedAccountRepository))]
    public class LoginableLinkedAccountRepository : ReadyStatusWrapper, ILoginableLinkedAccountRepository
    {
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _filteredAccounts;
        private readonly IWhiteLabelFilteredAccountRepository _whiteLabelFilteredAccountRepository;

        public LoginableLinkedAccountRepository(IWhiteLabelFilteredAccountRepository whiteLabelFilteredAccountRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
            : base(whiteLabelFilteredAccountRepository)
        {
            _whiteLabelFilteredAccountRepository = whiteLabelFilteredAccountRepository;
            // The relay filter is evaluated against the live white-label collection. Changed
            // rights take effect only when Refresh runs.
            _filteredAccounts = filteredRepositoryItemsCollectionFactory.Create(
                _whiteLabelFilteredAccountRepository.Accounts,
                new RepositoryItemsRelayFilter<ICIdTraderAccount>(account => account.AccountAccessRights != AccountAccessRights.NoLogin));
            _whiteLabelFilteredAccountRepository.AccountUpdated += OnAccountUpdated;
        }

        public IRepositoryItems<ICIdTraderAccount> Accounts => _filteredAccounts;

        public event Action<ICIdTraderAccount> AccountUpdated;

        /// <summary>
        /// Refresh must come before Contains, so that a change of access rights is applied first.
        /// An account just switched to NoLogin is dropped and its update is not forwarded. An
        /// account just granted login is added and its update is forwarded.
        /// </summary>
        private void OnAccountUpdated(ICIdTraderAccount account)
        {
            _filteredAccounts.Refresh();

            if (_filteredAccounts.Contains(account))
            {
                AccountUpdated.Raise(account);
            }
        }

        /// <summary>
        /// Unsubscribes first so that no refresh runs against the disposed filtered collection.
        /// </summary>
        public override void Dispose()
        {
            _whiteLabelFilteredAccountRepository.AccountUpdated -= OnAccountUpdated;
            _filteredAccounts.Dispose();
            base.Dispose();
        }
    }
}
