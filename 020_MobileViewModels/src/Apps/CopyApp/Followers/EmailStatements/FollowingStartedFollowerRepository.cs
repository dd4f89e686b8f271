/*
 * Pairs the follower repository's readiness, wrapped by the base class, with a filtered follower
 * collection built from the repository's Followers and a relay filter. Dispose releases the
 * filtered collection before the base class. The Stopped counterpart uses the complementary filter
 * over the same source.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    /// <summary>
    /// Single-instance filtered view of the follower repository that keeps only followers whose status is
    /// Started.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(IFollowingStartedFollowerRepository))]
    public class FollowingStartedFollowerRepository : ReadyStatusWrapper, IFollowingStartedFollowerRepository
    {
        private readonly IFilteredRepositoryItemsCollection<IFollower> _filteredFollowers;

        public FollowingStartedFollowerRepository(IFollowerRepository followerRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
            : base(followerRepository)
        {
            // The filter is passed as a relay over a static method, so only the follower's status
            // decides membership.
            _filteredFollowers = filteredRepositoryItemsCollectionFactory.CreateUpdatable(
                followerRepository.Followers,
                new RepositoryItemsRelayFilter<IFollower>(FilterFollowers));
        }

        /// <summary>
        /// Exposed as read-only repository items, so callers see the filtered view, not the full
        /// repository.
        /// </summary>
        public IRepositoryItems<IFollower> Followers => _filteredFollowers;

        /// <summary>
        /// Only Started passes, which is the exact negation of the filter in the stopped
        /// repository.
        /// </summary>
        private static bool FilterFollowers(IFollower follower)
            => follower.FollowerStatus == FollowerStatus.Started;

        public override void Dispose()
        {
            _filteredFollowers.Dispose();

            base.Dispose();
        }
    }
}
