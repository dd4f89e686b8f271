/*
 * Exposes the copy accounts that have no ParentAccountId as parent accounts. It finds the one that
 * belongs to a given follower and re-raises any such account's Updated event as AccountUpdated.
 * The copy accounts repository is passed to the ReadyStatusWrapper base, and FindParentAccount
 * answers only while IsReady is true. Subscriptions follow the filtered collection: accounts
 * present at construction and later additions are subscribed, removed accounts are unsubscribed,
 * and Dispose unsubscribes whatever remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Equality;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    [Export(InstanceKind.Single, "Copy", typeof(IParentAccountsRepository))]
    public class ParentAccountsRepository : ReadyStatusWrapper, IParentAccountsRepository
    {
        #region Fields

        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _accounts;
        private readonly IDevFailService _devFailService;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ParentAccountsRepository");

        #endregion

        #region Constructors

        public ParentAccountsRepository(
            IDevFailService devFailService,
            ICopyAccountsRepository copyAccountsRepository,
            IParentAccountCheckingService parentAccountCheckingService,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
            : base(copyAccountsRepository)
        {
            _devFailService = devFailService;
            _parentAccountCheckingService = parentAccountCheckingService;

            // An account with any ParentAccountId value is a child account and is left out of the
            // filtered collection.
            _accounts = filteredRepositoryItemsCollectionFactory.Create(
                copyAccountsRepository.Accounts,
                new RepositoryItemsRelayFilter<ICIdTraderAccount>(account => !account.ParentAccountId.HasValue));

            // Accounts already present raise no ItemsAdded event, so they are subscribed here
            // before the add and remove handlers are attached.
            _accounts.ForEach(SubscribeToAccount);
            _accounts.ItemsAdded += OnAccountsAdded;
            _accounts.ItemsRemoved += OnAccountsRemoved;
        }
        #endregion

        #region Properties

        public IRepositoryItems<ICIdTraderAccount> Accounts => _accounts;

        #endregion

        #region Events

        public event Action AccountUpdated;

        #endregion

        #region IParentAccountsRepository Implementation
        public ICIdTraderAccount FindParentAccount(IFollower follower)
        {
            // While not ready, this returns null without logging or a dev failure.
            if (!IsReady)
                return null;

            // SingleOrDefault throws if two or more parent accounts match the follower, instead of
            // returning one of them.
            ICIdTraderAccount account = Accounts.SingleOrDefault(
                account => _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower));

            if (account == null)
            {
                // Details are logged only when the follower carries parent account parameters. The
                // dev failure call below runs in both cases.
                if (follower.ParentAccountParameters.HasValue)
                {
                    var parameters = follower.ParentAccountParameters.Value;
                    _logger.Error($"Parent account could not be found for follower with TraderId {parameters.TraderId}, " +
                                  $"PlantId {parameters.PlantId}, Environment {parameters.Environment}");
                }
                _devFailService.FailIfNeeded("Follower parent account could not be found");
            }
            return account;
        }
        #endregion

        #region Private Methods

        private void OnAccountsRemoved(IEnumerable<ICIdTraderAccount> removedItems)
        {
            removedItems.ForEach(UnsubscribeFromAccount);
        }

        private void OnAccountsAdded(IEnumerable<ICIdTraderAccount> newItems)
        {
            newItems.ForEach(SubscribeToAccount);
        }

        private void SubscribeToAccount(ICIdTraderAccount account)
        {
            account.Updated += RaiseAccountUpdated;
        }

        /// <summary>
        /// One handler is shared by all accounts, so AccountUpdated does not say which account
        /// changed.
        /// </summary>
        private void RaiseAccountUpdated()
        {
            AccountUpdated.Raise();
        }

        private void UnsubscribeFromAccount(ICIdTraderAccount account)
        {
            account.Updated -= RaiseAccountUpdated;
        }

        #endregion
        #region IDispose implementation

        /// <summary>
        /// Current accounts are unsubscribed first, then the collection handlers are detached, then
        /// the base class is disposed. The filtered collection itself is not disposed here.
        /// </summary>
        public override void Dispose()
        {
            _accounts.ForEach(UnsubscribeFromAccount);
            _accounts.ItemsAdded -= OnAccountsAdded;
            _accounts.ItemsRemoved -= OnAccountsRemoved;
            base.Dispose();
        }

        #endregion
    }
}
