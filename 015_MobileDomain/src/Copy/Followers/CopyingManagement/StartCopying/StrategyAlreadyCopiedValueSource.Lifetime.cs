/*
 * Ties the strategy-already-copied value source to its collaborators. The constructor stores them
 * and subscribes to follower readiness, follower changes and account selection, and Dispose
 * removes the same three subscriptions.
 */
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    public partial class StrategyAlreadyCopiedValueSource
    {
        public StrategyAlreadyCopiedValueSource(IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider, IFollowerRepository followerRepository,
            IStrategyFollowerDetectionService strategyFollowerDetectionService) : base(ThreadKind.Main)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            _followerRepository = followerRepository;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;

            // The repository events take this object as a listener rather than a delegate, so each
            // needs an AddListener and RemoveListener pair.
            _followerRepository.IsReadyChangedEvent.AddListener(this);
            _followerRepository.Followers.ChangedEvent.AddListener(this);
            _selectedAccountProvider.SelectedAccountChanged += Invalidate;
        }

        public override void Dispose()
        {
            // Base disposal runs before the three unsubscriptions, which undo the constructor's in
            // reverse order.
            base.Dispose();
            _selectedAccountProvider.SelectedAccountChanged -= Invalidate;
            _followerRepository.Followers.ChangedEvent.RemoveListener(this);
            _followerRepository.IsReadyChangedEvent.RemoveListener(this);
        }
    }
}
