/*
 * Searches all followers in the repository for one that follows a given strategy provider, matched
 * by Id, from a given account. The parent check ties each follower to that account. One method
 * only answers whether such a follower exists, and the other returns it.
 */
namespace Mobile.Domain.Copy.Followers.Account
{
    using Core.Container.Attributes;
    using Core.Framework.Extension.Connection;
    using Common.Domain.CId.Account;
    using Mobile.Domain.Copy.StrategyProviders;
    using System.Linq;

    [Export(InstanceKind.Single, typeof(IStrategyFollowerDetectionService))]
    public class StrategyFollowerDetectionService : IStrategyFollowerDetectionService
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;

        public StrategyFollowerDetectionService(
            IFollowerRepository followerRepository,
            IParentAccountCheckingService parentAccountCheckingService)
        {
            _followerRepository = followerRepository;
            _parentAccountCheckingService = parentAccountCheckingService;
        }

        public bool IsStrategyIsFollowedFromAccount(IStrategyProvider strategyProvider, ICIdTraderAccount account)
        {
            return _followerRepository.Followers.
                Any(follower => follower.StrategyProvider.Id == strategyProvider.Id && _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower));
        }

        public IFollower FindFollowerForStrategyProvider(IStrategyProvider strategyProvider, ICIdTraderAccount account)
        {
            // SingleOrDefault returns null when no follower matches and throws
            // InvalidOperationException when more than one does. At most one follower per strategy
            // and parent account is therefore expected.
            return _followerRepository.Followers.
                SingleOrDefault(follower => follower.StrategyProvider.Id == strategyProvider.Id && _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower));
        }
    }
}
