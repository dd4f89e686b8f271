/*
 * Keeps a live list of the linked accounts from all brokers, narrowed by a predicate that reads
 * the build configuration and the server's broker name. The constructor builds the filtered view
 * over AllLinkedAccounts. It then subscribes to the source's Changed event and reconciles once, so
 * that exactly the accounts present hold an Updated handler. When an account changes,
 * OnAccountUpdated asks the view to test it again. AccountUpdated is raised only if the account
 * still passes, and Dispose undoes every subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Parameters;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Repositories.Account
{
    /// <summary>
    /// The linked accounts of all brokers, narrowed to this white label's broker when the build
    /// asks for it (FilterWhiteLabelAccounts). An update of a listed account is checked against the
    /// filter again and then reported through AccountUpdated.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IWhiteLabelFilteredAccountRepository), typeof(WhiteLabelFilteredAccountRepository))]
    public class WhiteLabelFilteredAccountRepository : ReadyStatusWrapper, IWhiteLabelFilteredAccountRepository
    {
        private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IServerParametersService _serverParametersService;
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _filteredAccounts;
        /// <summary>
        /// Holds the exact delegate attached to each account's Updated event, because only that
        /// same instance can be detached later. The keys are always the accounts currently
        /// followed.
        /// </summary>
        private readonly Dictionary<ICIdTraderAccount, Action> _accountUpdatedHandlers = new Dictionary<ICIdTraderAccount, Action>();

        public WhiteLabelFilteredAccountRepository(IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
            IBuildConfiguration buildConfiguration,
            IServerParametersService serverParametersService,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
            : base(accountsFromAllBrokersRepository)
        {
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
            _buildConfiguration = buildConfiguration;
            _serverParametersService = serverParametersService;
            // The predicate is read each time an account is tested, so it sees the current
            // configuration and broker name.
            _filteredAccounts = filteredRepositoryItemsCollectionFactory.Create(
                _accountsFromAllBrokersRepository.AllLinkedAccounts,
                new RepositoryItemsRelayFilter<ICIdTraderAccount>(IsWhiteLabelAccount));
            // Subscribing before the first reconciliation means no change to the source is missed.
            // The direct call picks up the accounts that already exist.
            _accountsFromAllBrokersRepository.AllLinkedAccounts.Changed += SubscribeToAccounts;
            SubscribeToAccounts();
        }

        public IRepositoryItems<ICIdTraderAccount> Accounts => _filteredAccounts;

        public event Action<ICIdTraderAccount> AccountUpdated;

        private bool IsWhiteLabelAccount(ICIdTraderAccount account)
        {
            // With filtering off every account passes, whatever its broker. With filtering on,
            // only an account whose BrokerName equals ImmutableSimplifiedBrokerName passes; the
            // comparison is exact and case-sensitive.
            return !_buildConfiguration.FilterWhiteLabelAccounts
                   || account.BrokerName == _serverParametersService.ImmutableSimplifiedBrokerName;
        }

        /// <summary>
        /// Follows the updates of exactly the accounts now in the source repository.
        /// </summary>
        private void SubscribeToAccounts()
        {
            // A snapshot, so both loops compare the handlers against one fixed set of accounts.
            var accounts = _accountsFromAllBrokersRepository.AllLinkedAccounts.ToArray();
            // ToArray materializes the removed accounts first; otherwise the loop would remove
            // from the dictionary while enumerating its keys.
            foreach (var removedAccount in _accountUpdatedHandlers.Keys.Except(accounts).ToArray())
            {
                removedAccount.Updated -= _accountUpdatedHandlers[removedAccount];
                _accountUpdatedHandlers.Remove(removedAccount);
            }

            // The ContainsKey test stops an account from being subscribed twice when
            // reconciliation runs again. Adding inside the loop is allowed because the enumeration
            // runs over the snapshot, not over the dictionary.
            foreach (var account in accounts.Where(account => !_accountUpdatedHandlers.ContainsKey(account)))
            {
                Action handler = () => OnAccountUpdated(account);
                _accountUpdatedHandlers.Add(account, handler);
                account.Updated += handler;
            }
        }

        private void OnAccountUpdated(ICIdTraderAccount account)
        {
            // Refresh comes first so the Contains check below sees membership after the change.
            // For example, an account whose broker name changed away from the server's broker
            // leaves the view and raises nothing.
            _filteredAccounts.Refresh(account);
            if (_filteredAccounts.Contains(account))
            {
                AccountUpdated.Raise(account);
            }
        }

        /// <summary>
        /// Changed is detached first so no reconciliation can re-add handlers while they are being
        /// removed. The filtered view is disposed before the base.
        /// </summary>
        public override void Dispose()
        {
            _accountsFromAllBrokersRepository.AllLinkedAccounts.Changed -= SubscribeToAccounts;
            foreach (var pair in _accountUpdatedHandlers)
            {
                pair.Key.Updated -= pair.Value;
            }

            _accountUpdatedHandlers.Clear();
            _filteredAccounts.Dispose();
            base.Dispose();
        }
    }
}
