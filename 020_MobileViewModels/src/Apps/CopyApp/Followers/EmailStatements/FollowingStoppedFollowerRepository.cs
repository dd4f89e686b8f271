/*
 * Pairs the follower repository's readiness, wrapped by the base class, with a filtered collection
 * over the same Followers source used by the Started counterpart. Because the two filters negate
 * each other, each follower falls into exactly one of the two views. Dispose releases the filtered
 * collection, then the base class.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    /// <summary>
    /// Single-instance filtered view holding every follower that is not Started, so any status other than
    /// Started counts as stopped.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(IFollowingStoppedFollowerRepository))]
    public class FollowingStoppedFollowerRepository : ReadyStatusWrapper, IFollowingStoppedFollowerRepository
    {
        private readonly IFilteredRepositoryItemsCollection<IFollower> _filteredFollowers;

        public FollowingStoppedFollowerRepository(IFollowerRepository followerRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
            : base(followerRepository)
        {
            // Built from the same source and factory call as the Started view; only the filter
            // delegate differs.
            _filteredFollowers = filteredRepositoryItemsCollectionFactory.CreateUpdatable(
                followerRepository.Followers,
                new RepositoryItemsRelayFilter<IFollower>(FilterFollowers));
        }

        public IRepositoryItems<IFollower> Followers => _filteredFollowers;

        /// <summary>
        /// Uses != so that any status other than Started lands here. A status value added later
        /// would therefore also be treated as stopped.
        /// </summary>
        private static bool FilterFollowers(IFollower follower)
            => follower.FollowerStatus != FollowerStatus.Started;

        public override void Dispose()
        {
            // Disposed before base.Dispose, mirroring the order in the Started repository.
            _filteredFollowers.Dispose();

            base.Dispose();
        }
    }
}
