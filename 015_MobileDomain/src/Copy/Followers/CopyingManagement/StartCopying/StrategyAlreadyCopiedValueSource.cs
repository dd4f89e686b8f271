/*
 * Answers, as a nullable bool, whether the given strategy is already followed from the currently
 * selected account. A change in a ready status it listens to, or in repository items, invalidates
 * the current answer so that it is recalculated.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    public partial class StrategyAlreadyCopiedValueSource : ValueSourcePerDependency<bool?>, IStrategyAlreadyCopiedValueSource,
        IIsReadyChangedListener, IRepositoryItemsChangedEventListener
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;
        private readonly IStrategyProvider _strategyProvider;

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            Invalidate();
        }

        public void OnCollectionChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// Null means not known: either the follower repository is not ready yet or no account is
        /// selected. Only when both are available does the detection service decide true or false.
        /// </summary>
        protected override bool? CalculateValue()
        {
            if (_followerRepository.IsNotReady())
            {
                return null;
            }

            var selectedAccount = _selectedAccountProvider.SelectedAccount;

            if (selectedAccount == null)
            {
                return null;
            }

            return _strategyFollowerDetectionService.IsStrategyIsFollowedFromAccount(_strategyProvider, selectedAccount);
        }
    }
}
