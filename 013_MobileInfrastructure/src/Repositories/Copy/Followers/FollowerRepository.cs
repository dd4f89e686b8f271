/*
 * Keeps a main-thread collection of followers in step with the followers loading service. A full
 * load replaces the whole collection. It runs through the request operation when the service is
 * ready. Between loads, the service's created, deleted and updated events patch the collection one
 * follower at a time. IsReady turns true only after a full load succeeds, and turns false as soon
 * as the loading service stops being ready. Dispose undoes every subscription made in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;

namespace Mobile.Infrastructure.Repositories.Copy.Followers
{
    [Export(InstanceKind.Single, "Copy", typeof (IFollowerRepository))]
    public partial class FollowerRepository : ReadyStatusProviderBase, IFollowerRepository, IRepositoryItemsChangedEventListener
    {
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly ICopyAvailableRequestsStatusService _availableRequestsStatusService;
        /// <summary>
        /// Changed only on the main thread. A full load clears and refills it, and the follower
        /// events add, remove or update single items.
        /// </summary>
        private readonly RepositoryItemsCollection<IFollower> _items;
        private readonly IFollowersLoadingService _followersLoadingService;
        private readonly IFollowerParentAccountParametersInitService _followerParentAccountParametersInitService;
        /// <summary>
        /// Wraps SendRequestIfPossible. It is started in the constructor and each time the loading
        /// service becomes ready, and cancelled when the service stops being ready.
        /// </summary>
        private readonly ISingularAsyncOperation _requestOperation;

        public IRepositoryItems<IFollower> Followers => _items;

        public FollowerRepository(
            ICopyAccountsRepository copyAccountsRepository,
            IFollowersLoadingService followersLoadingService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICopyAvailableRequestsStatusService availableRequestsStatusService,
            IFollowerParentAccountParametersInitService followerParentAccountParametersInitService) :
            base(ThreadKind.Main)
        {
            _items = new RepositoryItemsCollection<IFollower>(ThreadKind.Main);
            _copyAccountsRepository = copyAccountsRepository;
            _followersLoadingService = followersLoadingService;
            _availableRequestsStatusService = availableRequestsStatusService;
            _followerParentAccountParametersInitService = followerParentAccountParametersInitService;

            _copyAccountsRepository.Accounts.ChangedEvent.AddListener(this, true);

            _followersLoadingService.IsReadyChanged += OnFollowersLoadingServiceIsReadyChanged;
            _followersLoadingService.FollowerCreated += OnFollowerCreated;
            _followersLoadingService.FollowerDeleted += OnFollowerDeleted;
            _followersLoadingService.FollowerUpdated += OnFollowerUpdated;

            // The start here does nothing useful until the loading service is ready, since
            // SendRequestIfPossible returns at once; the ready-change handler starts it again
            // later.
            _requestOperation = singularAsyncOperationFactory.Create(SendRequestIfPossible);
            _requestOperation.Start();
        }

        /// <summary>
        /// Does a linear search of the current items and gives back a completed task, holding null
        /// when no follower has the id.
        /// </summary>
        public Task<IFollower> TryGetAsync(long id)
        {
            ThreadAssert.IsMain();

            return Task.FromResult(
                Followers.FirstOrDefault(f => f.Id == id));
        }

        /// <summary>
        /// When the service goes not ready, the items already loaded are kept; only IsReady and any
        /// load in flight are affected.
        /// </summary>
        private void OnFollowersLoadingServiceIsReadyChanged()
        {
            if (!_followersLoadingService.IsReady)
            {
                IsReady = false;
                _requestOperation.Cancel();
                return;
            }

            _requestOperation.Start();
        }

        private void OnFollowerCreated(IFollower follower) => _items.Add(follower);

        /// <summary>
        /// An id that is not present is ignored. SingleOrDefault throws if two items share the id.
        /// </summary>
        private void OnFollowerDeleted(long followerId)
        {
            var follower = _items.SingleOrDefault(follower => follower.Id == followerId);
            if (follower != null)
                _items.Remove(follower);
        }

        /// <summary>
        /// Upsert: an existing follower is updated in place, so code holding that instance sees the
        /// change. For example, an update for id 7 that arrives before id 7 was loaded adds it as a
        /// new item.
        /// </summary>
        private void OnFollowerUpdated(IFollower follower)
        {
            var existingFollower = Followers.SingleOrDefault(f => f.Id == follower.Id);
            if (existingFollower != null)
            {
                existingFollower.Update(follower);
                return;
            }

            _items.Add(follower);
        }

        /// <summary>
        /// A null result covers every failure path of LoadFollowers (not ready, request failed or
        /// empty). In that case the collection and IsReady are left as they were.
        /// </summary>
        private async Task SendRequestIfPossible(IPublicCancellationToken cancellationToken)
        {
            if (!_followersLoadingService.IsReady)
                return;

            var followers = await _followersLoadingService.LoadFollowers(cancellationToken);
            if (followers == null)
                return;

            // Clear then AddRange swaps in the full list, so followers that the server no longer
            // returns are dropped.
            _items.Clear();
            _items.AddRange(followers);

            // Readiness is set only after the items are in place, and the shared status is updated
            // after that.
            IsReady = true;
            _availableRequestsStatusService.SetFollowersLoaded();
        }

        public void Dispose()
        {
            _followersLoadingService.IsReadyChanged -= OnFollowersLoadingServiceIsReadyChanged;

            _followersLoadingService.FollowerCreated -= OnFollowerCreated;
            _followersLoadingService.FollowerDeleted -= OnFollowerDeleted;
            _followersLoadingService.FollowerUpdated -= OnFollowerUpdated;

            _copyAccountsRepository.Accounts.ChangedEvent.RemoveListener(this);

            _requestOperation.Dispose();
        }
    }
}
