/*
 * Shared single instance that builds StrategyAlreadyCopiedValueSource objects. It supplies the
 * follower repository and detection service it holds, so callers give only the strategy and the
 * account selector.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    [Export(InstanceKind.Single, "Copy", typeof (IStrategyAlreadyCopiedValueSourceFactory))]
    public class StrategyAlreadyCopiedValueSourceFactory : IStrategyAlreadyCopiedValueSourceFactory
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;

        public StrategyAlreadyCopiedValueSourceFactory(IFollowerRepository followerRepository,
            IStrategyFollowerDetectionService strategyFollowerDetectionService)
        {
            _followerRepository = followerRepository;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;
        }

        /// <summary>
        /// Returns a new value source on each call, one per strategy and account selector pair,
        /// while every instance made here shares the same repository and detection service.
        /// </summary>
        public IStrategyAlreadyCopiedValueSource Create(IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider)
        {
            return new StrategyAlreadyCopiedValueSource(strategyProvider, selectedAccountProvider,_followerRepository,
                _strategyFollowerDetectionService);
        }
    }
}
