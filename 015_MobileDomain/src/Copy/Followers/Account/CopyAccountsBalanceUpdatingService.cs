/*
 * Keeps follower copy-account balances updated while copying is active. When the copy-active
 * status becomes true, or at construction if it already is, a singular async operation waits for
 * follower requests to be allowed. It then asks the accounts repository to update balances and
 * subscribes to trader execution events for every repository account and for accounts added later.
 * When copying turns inactive, the operation is cancelled and those subscriptions are disposed.
 * Each account's subscription is kept as a disposable in a dictionary, so it can be released when
 * that account is removed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.CId.Account;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Extensions;

namespace Mobile.Domain.Copy.Followers.Account
{
    [Export(InstanceKind.Single, "Copy", typeof(Mobile.Domain.Copy.Followers.Account.ICopyAccountsBalanceUpdatingService))]
    public class CopyAccountsBalanceUpdatingService : ICopyAccountsBalanceUpdatingService
    {
        private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;
        private readonly ISingularAsyncOperation _balanceUpdatingOperation;
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly ICopyActiveStatusReader _copyActiveStatusReader;
        private readonly ICopyOnDemandEventSubscriptionFactory _copyOnDemandEventSubscriptionFactory;
        /// <summary>
        /// Maps each subscribed account to the disposable returned by the subscription factory; an
        /// entry is disposed and then removed when its account is unsubscribed.
        /// </summary>
        private readonly Dictionary<ICIdTraderAccount, System.IDisposable> _traderExecutionEventSubscriptionsMap =
            new Dictionary<ICIdTraderAccount, System.IDisposable>();

        public CopyAccountsBalanceUpdatingService(ICopyAccountsRepository copyAccountsRepository,
            ICopyActiveStatusReader copyActiveStatusReader,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICopyOnDemandEventSubscriptionFactory copyOnDemandEventSubscriptionFactory,
            ICopyAvailableRequestsStatusReader availableRequestsStatusReader)
        {
            _copyAccountsRepository = copyAccountsRepository;
            _copyActiveStatusReader = copyActiveStatusReader;
            _availableRequestsStatusReader = availableRequestsStatusReader;
            _copyOnDemandEventSubscriptionFactory = copyOnDemandEventSubscriptionFactory;
            // The operation wraps UpdateBalance, and it is created before the IsActiveChanged
            // handler is attached because that handler starts and cancels it.
            _balanceUpdatingOperation = singularAsyncOperationFactory.Create(UpdateBalance);
            _copyActiveStatusReader.IsActiveChanged += OnCopyActiveStatusChanged;

            // No change event fires for a state that already held before this service was built,
            // so an already-active status is handled here.
            if (_copyActiveStatusReader.IsActive)
            {
                _balanceUpdatingOperation.Start(null);
            }
        }

        private void OnCopyActiveStatusChanged()
        {
            if (_copyActiveStatusReader.IsActive)
            {
                _balanceUpdatingOperation.Start(null);
            }
            else
            {
                // Cancelling covers an update that may still be waiting on follower requests, and
                // UnsubscribeFromAccounts then drops any subscriptions that a finished update
                // created.
                _balanceUpdatingOperation.Cancel();
                UnsubscribeFromAccounts();
            }
        }

        private async Task UpdateBalance(IPublicCancellationToken cancellationToken)
        {
            // The balance request and the subscriptions happen only after this await completes,
            // and the operation's token is passed so that the wait can observe cancellation.
            await _availableRequestsStatusReader.FollowersRequestsAllowedAsync(cancellationToken);
            _copyAccountsRepository.RequestBalanceUpdating();
            SubscribeToAccounts();
        }

        private void SubscribeToAccounts()
        {
            // Existing accounts are subscribed first, and the collection events then cover
            // accounts added or removed afterwards.
            _copyAccountsRepository.Accounts.ForEach(SubscribeToTraderExecutionEvent);
            _copyAccountsRepository.Accounts.ItemsAdded += OnAccountsAdded;
            _copyAccountsRepository.Accounts.ItemsRemoved += OnAccountsRemoved;
        }

        private void UnsubscribeFromAccounts()
        {
            _copyAccountsRepository.Accounts.ForEach(UnsubscribeFromTraderExecutionEvent);
            _copyAccountsRepository.Accounts.ItemsAdded -= OnAccountsAdded;
            _copyAccountsRepository.Accounts.ItemsRemoved -= OnAccountsRemoved;
        }

        private void OnAccountsRemoved(IEnumerable<ICIdTraderAccount> removedItems)
        {
            removedItems.ForEach(UnsubscribeFromTraderExecutionEvent);
        }

        private void OnAccountsAdded(IEnumerable<ICIdTraderAccount> newItems)
        {
            newItems.ForEach(SubscribeToTraderExecutionEvent);
        }

        private void SubscribeToTraderExecutionEvent(ICIdTraderAccount account)
        {
            // The subscribe and unsubscribe requests carry the same PlantId and TraderLogin, and
            // assigning through the indexer replaces any entry already stored for this account.
            _traderExecutionEventSubscriptionsMap[account] = _copyOnDemandEventSubscriptionFactory
                .Create(
                    new ProtoJMSubscribeTraderExecutionEventsReq {PlantId = account.PlantId, TraderLogin = account.TraderLogin},
                    new ProtoJMUnsubscribeTraderExecutionEventsReq {PlantId = account.PlantId, TraderLogin = account.TraderLogin});
        }

        private void UnsubscribeFromTraderExecutionEvent(ICIdTraderAccount account)
        {
            // Accounts with no stored subscription are skipped, so this method can be called for
            // any removed or listed account.
            if (!_traderExecutionEventSubscriptionsMap.ContainsKey(account))
            {
                return;
            }

            // Dispose runs before Remove, while the stored reference is still reachable.
            _traderExecutionEventSubscriptionsMap[account].Dispose();
            _traderExecutionEventSubscriptionsMap.Remove(account);
        }

        public void Dispose()
        {
            UnsubscribeFromAccounts();
            _balanceUpdatingOperation.Dispose();
            _copyActiveStatusReader.IsActiveChanged -= OnCopyActiveStatusChanged;
        }
    }
}
