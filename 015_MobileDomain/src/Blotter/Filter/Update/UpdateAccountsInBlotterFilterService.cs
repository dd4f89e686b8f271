/*
 * Reconciles the filter's enabled and disabled account lists with the linked account repository.
 * Once the filter repository, account repository and partial update service are ready, accounts
 * new to the repository are added as enabled. Accounts no longer in the repository are dropped
 * from both lists. A partial update is sent only when either list actually changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Blotter.Filter.Update
{
    [Export(InstanceKind.Single, typeof(IUpdateAccountsInBlotterFilterService))]
    public class UpdateAccountsInBlotterFilterService : IUpdateAccountsInBlotterFilterService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UpdateAccountsInBlotterFilterService");

        private readonly ILoginableLinkedAccountRepository _accountRepository;
        private readonly IBlotterFilterPartialUpdateService _blotterFilterPartialUpdateService;
        private readonly IBlotterFilterRepository _filterRepository;

        public UpdateAccountsInBlotterFilterService(
            IBlotterFilterRepository filterRepository,
            ILoginableLinkedAccountRepository accountRepository,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IBlotterFilterPartialUpdateService blotterFilterPartialUpdateService)
        {
            _filterRepository = filterRepository;
            _accountRepository = accountRepository;
            _blotterFilterPartialUpdateService = blotterFilterPartialUpdateService;
        }

        public async Task<bool> UpdateAccountsAsync(IPublicCancellationToken cancellationToken)
        {
            // Waits for all three dependencies at once before reading Filter and Accounts.
            await Task.WhenAll(_filterRepository.ReadyAsync(cancellationToken), _accountRepository.ReadyAsync(cancellationToken), _blotterFilterPartialUpdateService.ReadyAsync(cancellationToken));

            var currentFilter = _filterRepository.Filter;

            var filterAccounts = currentFilter.EnabledAccounts.Concat(currentFilter.DisabledAccounts).ToArray();
            var repositoryAccounts = _accountRepository.Accounts;

            // Except compares accounts by their default equality and yields distinct results.
            var newAccounts = repositoryAccounts.Except(filterAccounts).ToArray();
            var removedAccounts = filterAccounts.Except(repositoryAccounts).ToArray();

            // Example: enabled [A, B], disabled [C] and repository [A, C, D] give new [D] and
            // removed [B]. The new enabled list is [A, D] and disabled stays [C].
            var newEnabledAccounts = currentFilter.EnabledAccounts.Concat(newAccounts).Except(removedAccounts).
                ToArray();

            var newDisabledAccounts = currentFilter.DisabledAccounts.Except(removedAccounts).ToArray();

            // When neither list differs in content, the method returns true without sending a
            // request.
            if (AreAccountsTheSame(newEnabledAccounts, currentFilter.EnabledAccounts) &&
                AreAccountsTheSame(newDisabledAccounts, currentFilter.DisabledAccounts))
            {
                return true;
            }

            // Only the account lists are set; every other field stays null and so keeps its
            // current value.
            var request = new PartialUpdateFilterRequest(null, newEnabledAccounts, newDisabledAccounts);

            _logger.Info("Before UpdateFilterAsync(...)");

            return await _blotterFilterPartialUpdateService.UpdateFilterAsync(request, cancellationToken);
        }

        /// <summary>
        /// Order-insensitive comparison: counts must match, then both sides are sorted by
        /// TraderLogin and compared element by element, so [A, D] equals [D, A].
        /// </summary>
        private static bool AreAccountsTheSame(IReadOnlyCollection<ICIdTraderAccount> leftItems,
            IReadOnlyCollection<ICIdTraderAccount> rightItems)
        {
            if (leftItems.Count != rightItems.Count)
            {
                return false;
            }

            return rightItems.OrderBy(i => i.TraderLogin).SequenceEqual(leftItems.OrderBy(i => i.TraderLogin));
        }
    }
}
