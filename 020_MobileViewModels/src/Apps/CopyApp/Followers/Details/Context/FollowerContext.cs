/*
 * Keeps the current object for one follower and passes on its change notifications. The
 * constructor takes the first follower and listens to the repository's readiness. Each time the
 * repository becomes ready, the follower is fetched again by its stored id. If it is found and is
 * a different instance, it replaces the current one through the private setter. The setter moves
 * the Updated subscriptions from the old follower and strategy provider to the new pair and raises
 * FollowerChanged. Updates from either object come out as FollowerOrStrategyUpdated. Dispose
 * removes all three subscriptions.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Repositories;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context
{
    public class FollowerContext : IFollowerContext, IDisposable
    {
        /// <summary>
        /// The id is captured once and is readonly, so every later lookup targets the same
        /// follower, even after the instance has been replaced.
        /// </summary>
        private readonly long _followerId;
        private readonly IFollowerRepository _followerRepository;
        private IFollower _follower;
        private IStrategyProvider _strategyProvider;

        public FollowerContext(IFollower follower, IFollowerRepository followerRepository)
        {
            _followerId = follower.Id;
            Follower = follower;
            _followerRepository = followerRepository;
            _followerRepository.IsReadyChanged += OnFollowerRepositoryIsReadyChanged;
        }

        /// <inheritdoc />
        public IFollower Follower
        {
            get => _follower;
            private set
            {
                // Assigning the same instance again does nothing. This means FollowerChanged fires
                // only for a new object, and no handler is attached twice.
                if (ReferenceEquals(_follower, value))
                {
                    return;
                }

                if (_follower != null)
                {
                    _follower.Updated -= FollowerOnUpdated;
                }

                if (_strategyProvider != null)
                {
                    _strategyProvider.Updated -= FollowerOnUpdated;
                }

                _follower = value;
                // The strategy provider comes from the new follower, and both objects feed the
                // same handler, so subscribers cannot tell which of them changed.
                _strategyProvider = _follower.StrategyProvider;
                _follower.Updated += FollowerOnUpdated;
                _strategyProvider.Updated += FollowerOnUpdated;
                FollowerChanged.Raise();
            }
        }


        /// <inheritdoc />
        public event Action? FollowerChanged;

        /// <inheritdoc />
        public event Action? FollowerOrStrategyUpdated;

        private void FollowerOnUpdated() => FollowerOrStrategyUpdated.Raise();

        /// <summary>
        /// Runs on every readiness change. A change to not-ready is ignored, and a null lookup
        /// result keeps the current follower in place.
        /// </summary>
        private async void OnFollowerRepositoryIsReadyChanged()
        {
            if (_followerRepository.IsNotReady())
            {
                return;
            }

            IFollower? follower = await _followerRepository.TryGetAsync(_followerId).HandleCancellation();

            if (follower is null)
            {
                return;
            }

            Follower = follower;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _follower.Updated -= FollowerOnUpdated;
            _strategyProvider.Updated -= FollowerOnUpdated;
            _followerRepository.IsReadyChanged -= OnFollowerRepositoryIsReadyChanged;
        }
    }
}
