/*
 * Gives a filtered live view of the follower repository, built with the followers filter.
 * Readiness is passed through from the wrapped repository by the base class. Visible followers can
 * be checked or counted for one trader account, where a follower counts when the parent account
 * checking service matches it to that account.
 */
using System;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Infrastructure.Copy.Followers.Filter;

namespace Mobile.Infrastructure.Repositories.Copy.Followers
{
    [Export(InstanceKind.Single, "Copy", typeof (IVisibleFollowerRepository))]
    public class VisibleFollowerRepository : ReadyStatusWrapper, IVisibleFollowerRepository
    {
        private readonly IFilteredRepositoryItemsCollection<IFollower> _filteredFollowers;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;

        public VisibleFollowerRepository(IFollowerRepository followerRepository, IParentAccountCheckingService parentAccountCheckingService,
                                         IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                                         IFollowersFilter followersFilter) : base(followerRepository)
        {
            _parentAccountCheckingService = parentAccountCheckingService;
            // The filtered collection is built over the source repository's live Followers, and it
            // is disposed in Dispose.
            _filteredFollowers = filteredRepositoryItemsCollectionFactory.Create(followerRepository.Followers, followersFilter);
        }

        public IRepositoryItems<IFollower> Followers => _filteredFollowers;

        /// <summary>
        /// Any stops at the first follower that matches; the count below scans every visible
        /// follower.
        /// </summary>
        public bool HasVisibleFollower(ICIdTraderAccount account) =>
            _filteredFollowers.Any(follower => HasAccountSameTraderParentAccount(account, follower));

        public int GetVisibleFollowersCount(ICIdTraderAccount account) =>
            _filteredFollowers.Count(follower => HasAccountSameTraderParentAccount(account, follower));

        /// <summary>
        /// The filtered view is released before the base wrapper is disposed.
        /// </summary>
        public override void Dispose()
        {
            _filteredFollowers.Dispose();
            base.Dispose();
        }

        private bool HasAccountSameTraderParentAccount(ICIdTraderAccount account, IFollower follower)
            => _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower);
    }
}
