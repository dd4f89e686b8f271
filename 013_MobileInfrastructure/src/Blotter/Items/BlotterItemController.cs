/*
 * Keeps the blotter repository filled from the loader. It loads the newest page when the loader
 * becomes ready, when the trading account switches or when a refresh is requested, and it answers
 * the repository's requests for newer items and for older history. Item changes pushed by the
 * loader are queued in the repository as pending updates. All loads share one session cancellation
 * token; Refresh and the loader going not ready cancel it, and Refresh then creates a new one.
 * Dispose removes every subscription made in the constructor and cancels the current session.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Blotter;

namespace Mobile.Infrastructure.Blotter.Items
{
    [Export(InstanceKind.Single, "Blotter", typeof(IBlotterItemController))]
    public class BlotterItemController : IBlotterItemController
    {
        private readonly IWritableBlotterItemRepository _repository;
        private readonly IBlotterItemLoader _loader;
        private readonly ITradingAccountSwitchedEventSource _tradingAccountSwitchedEventSource;
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        /// <summary>
        /// Replaced on every Refresh. A load reads PublicToken when it starts, so a load begun
        /// before a Refresh keeps the old, cancelled token.
        /// </summary>
        private IPrivateCancellationToken _sessionCancellationToken;

        public BlotterItemController(
            IWritableBlotterItemRepository repository,
            IBlotterItemLoader loader,
            ITradingAccountSwitchedEventSource tradingAccountSwitchedEventSource,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _repository = repository;
            _loader = loader;
            _tradingAccountSwitchedEventSource = tradingAccountSwitchedEventSource;
            _cancellationTokenFactory = cancellationTokenFactory;
            _sessionCancellationToken = _cancellationTokenFactory.Create();

            _loader.Ready += Refresh;
            _loader.NotReady += OnLoaderNotReady;
            _loader.AddedOrUpdated += OnAddedOrUpdated;
            _tradingAccountSwitchedEventSource.AccountSwitched += Refresh;
            _repository.RefreshRequested += Refresh;
            _repository.UpdatesRequested += OnUpdatesRequested;
            _repository.MoreHistoryRequested += OnMoreHistoryRequested;
        }

        /// <summary>
        /// Receives the paging point from the repository. LoadMore sets IsLoadingMore while it
        /// runs, so a second request made while one is in flight is ignored.
        /// </summary>
        private async void OnMoreHistoryRequested(long oldestExistingId)
        {
            if (_loader.IsLoadingMore)
                return;

            IBlotterItem[] moreHistory =
                await _loader.LoadMore(oldestExistingId, _sessionCancellationToken.PublicToken).HandleCancellationForNullable();

            // A null or empty page clears HasMoreHistory, so the repository stops raising requests
            // for older items.
            if (moreHistory == null || moreHistory.Length == 0)
            {
                _repository.SetHasMoreHistory(false);
                return;
            }

            // Older items are appended without re-sorting.
            _repository.AddHistory(moreHistory);
        }

        /// <summary>
        /// Fetches the newest page and passes it through AddUpdates, so items already held are
        /// updated in place and only unseen items become pending before ApplyUpdates merges them.
        /// </summary>
        private async void OnUpdatesRequested()
        {
            if (_loader.IsNotReady())
                return;

            _repository.SetIsLoading(true);
            try
            {
                IBlotterItem[] updates = await _loader.LoadNewest(_sessionCancellationToken.PublicToken);
                _repository.SetIsLoading(false);

                // The loader returns null when the response was not an item list, so the
                // repository is marked not ready.
                if (updates == null)
                {
                    _repository.SetIsReady(false);
                    return;
                }

                _repository.SetIsReady(true);
                _repository.AddUpdates(updates);
                _repository.ApplyUpdates();
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void Initialize() => TryLoadInitialItems();

        /// <summary>
        /// Account switches, loader readiness and user refreshes all arrive here. State is wiped
        /// and the old session cancelled before a fresh token is created, so loads still running
        /// stay tied to the cancelled token.
        /// </summary>
        private void Refresh()
        {
            ThreadAssert.IsMain();
            _repository.Reset();
            _sessionCancellationToken.TryCancel();
            _sessionCancellationToken = _cancellationTokenFactory.Create();
            TryLoadInitialItems();
        }

        /// <summary>
        /// Skipped while the loader is not ready; the loader's Ready event calls Refresh, which
        /// retries the load.
        /// </summary>
        private async void TryLoadInitialItems()
        {
            if (_loader.IsNotReady())
                return;

            _repository.SetIsLoading(true);
            try
            {
                IBlotterItem[] history = await _loader.LoadNewest(_sessionCancellationToken.PublicToken);
                _repository.SetIsLoading(false);

                if (history != null)
                {
                    // New page could arrive after refresh of last page, so better to clear previous state
                    _repository.ClearItems();
                    _repository.AddHistory(history);
                    _repository.SetIsReady(true);
                    // An empty first page means there is no older history to page through.
                    _repository.SetHasMoreHistory(history.Length != 0);
                }
                else
                {
                    _repository.SetIsReady(false);
                    _repository.SetHasMoreHistory(false);
                }

                // Merges updates pushed by the loader while the page was loading; with nothing
                // pending, it does nothing.
                _repository.ApplyUpdates();
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void OnAddedOrUpdated(IBlotterItem addedOrUpdatedItem)
        {
            _repository.AddUpdate(addedOrUpdatedItem);
        }

        /// <summary>
        /// Clears the loading flag here, because a load that ends with OperationCanceledException
        /// skips its own SetIsLoading(false).
        /// </summary>
        private void OnLoaderNotReady()
        {
            _sessionCancellationToken.TryCancel();
            _repository.SetIsReady(false);
            _repository.SetIsLoading(false);
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            _loader.Ready -= Refresh;
            _loader.NotReady -= OnLoaderNotReady;
            _loader.AddedOrUpdated -= OnAddedOrUpdated;
            _tradingAccountSwitchedEventSource.AccountSwitched -= Refresh;
            _repository.RefreshRequested -= Refresh;
            _repository.UpdatesRequested -= OnUpdatesRequested;
            _repository.MoreHistoryRequested -= OnMoreHistoryRequested;
            _sessionCancellationToken.TryCancel();
        }
    }
}
