/*
 * Keeps the blotter filter's account lists in step with the linked account repository and reports
 * whether that sync succeeded. A ready-state change of the filter repository, account repository
 * or partial update service, a change of the filter's initialized flag, or a change to the account
 * list calls Start on one operation built from UpdateFilter. UpdateFilter reports not ready while
 * any dependency is not ready. When the filter is not yet initialized it fills symbols first, then
 * it reconciles accounts. IsReady holds the outcome of the latest run.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.Domain.Blotter.Filter.Update
{
    [Export(InstanceKind.Single, typeof(IBlotterFilterAutoUpdateDaemon))]
    public class BlotterFilterAutoUpdateDaemon : ReadyStatusProviderBase, IBlotterFilterAutoUpdateDaemon
    {
        private readonly ILoginableLinkedAccountRepository _accountRepository;
        private readonly IBlotterFilterPartialUpdateService _blotterFilterPartialUpdateService;
        private readonly IBlotterFilterRepository _filterRepository;
        private readonly IUpdateAccountsInBlotterFilterService _updateAccountsInBlotterFilterService;
        private readonly ISingularAsyncOperation _updateFilterOperation;
        private readonly IUpdateSymbolsInBlotterFilterService _updateSymbolsInBlotterFilterService;

        public BlotterFilterAutoUpdateDaemon(
            IBlotterFilterRepository filterRepository,
            ILoginableLinkedAccountRepository accountRepository,
            IUpdateSymbolsInBlotterFilterService updateSymbolsInBlotterFilterService,
            IUpdateAccountsInBlotterFilterService updateAccountsInBlotterFilterService,
            IBlotterFilterPartialUpdateService blotterFilterPartialUpdateService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory) : base(ThreadKind.NotImportant)
        {
            _filterRepository = filterRepository;
            _accountRepository = accountRepository;
            _updateSymbolsInBlotterFilterService = updateSymbolsInBlotterFilterService;
            _updateAccountsInBlotterFilterService = updateAccountsInBlotterFilterService;
            _blotterFilterPartialUpdateService = blotterFilterPartialUpdateService;
            // Assigned before the subscriptions below and the initial call, because
            // RestartUpdateFilter dereferences this field.
            _updateFilterOperation = singularAsyncOperationFactory.Create(UpdateFilter);

            _filterRepository.IsReadyChanged += RestartUpdateFilter;
            _filterRepository.IsFilterInitializedChanged += RestartUpdateFilter;
            _blotterFilterPartialUpdateService.IsReadyChanged += RestartUpdateFilter;
            _accountRepository.IsReadyChanged += RestartUpdateFilter;
            _accountRepository.Accounts.Changed += RestartUpdateFilter;

            // One run at construction evaluates the current state without waiting for the first
            // event.
            RestartUpdateFilter();
        }

        private void RestartUpdateFilter()
        {
            _updateFilterOperation.Start();
        }

        private async Task UpdateFilter(IPublicCancellationToken cancellationToken)
        {
            // Any dependency not ready ends the run with IsReady false; a later IsReadyChanged
            // event starts it again.
            if (_filterRepository.IsNotReady() || _accountRepository.IsNotReady() ||
                _blotterFilterPartialUpdateService.IsNotReady())
            {
                IsReady = false;
                return;
            }

            // Symbols are filled only while the filter is uninitialized; a false result stops the
            // run before accounts are touched.
            if (!_filterRepository.IsFilterInitialized)
            {
                var updateSymbolsResult = await _updateSymbolsInBlotterFilterService.UpdateSymbolsAsync(cancellationToken);

                if (!updateSymbolsResult)
                {
                    IsReady = false;
                    return;
                }
            }


            // True when the accounts already matched or the partial update succeeded, false when
            // the update reported failure.
            IsReady = await _updateAccountsInBlotterFilterService.UpdateAccountsAsync(cancellationToken);
        }

        /// <summary>
        /// Unsubscribes the same five handlers before disposing the operation, so no event can
        /// start a disposed operation.
        /// </summary>
        public void Dispose()
        {
            _filterRepository.IsReadyChanged -= RestartUpdateFilter;
            _filterRepository.IsFilterInitializedChanged -= RestartUpdateFilter;
            _blotterFilterPartialUpdateService.IsReadyChanged -= RestartUpdateFilter;
            _accountRepository.IsReadyChanged -= RestartUpdateFilter;
            _accountRepository.Accounts.Changed -= RestartUpdateFilter;

            _updateFilterOperation.Dispose();
        }
    }
}
