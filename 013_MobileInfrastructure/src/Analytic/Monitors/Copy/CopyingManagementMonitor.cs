/*
 * Turns copy-trading lifecycle notifications into analytics events. The constructor subscribes to
 * the started, stopped and restarted notifications, and Dispose removes all three. Each handler
 * first resolves the follower by id through GetFollower, which waits for the repository to be
 * ready. It returns silently when no follower matches, and otherwise builds its event from the
 * strategy provider's id and details. The started event carries the deposit supplied with the
 * notification. The stopped and restarted events carry the follower's equity, fetched from the
 * equity provider at handling time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.Equity;

namespace Mobile.Infrastructure.Analytic.Monitors.Copy
{
    [Export(InstanceKind.Single, "Copy", typeof(ICopyingManagementMonitor))]
    public class CopyingManagementMonitor : ICopyingManagementMonitor
    {
        private readonly IAnalyticService _analyticService;

        private readonly ICopyingManagementEventSource _copyingManagementEventSource;

        private readonly IFollowerEquityProvider _followerEquityProvider;

        private readonly IFollowerRepository _followerRepository;

        public CopyingManagementMonitor(ICopyingManagementEventSource copyingManagementEventSource,
            IFollowerRepository followerRepository, IAnalyticService analyticService, IFollowerEquityProvider followerEquityProvider)
        {
            _copyingManagementEventSource = copyingManagementEventSource;
            _followerRepository = followerRepository;
            _analyticService = analyticService;
            _followerEquityProvider = followerEquityProvider;

            _copyingManagementEventSource.CopyingStarted += OnCopyingStarted;
            _copyingManagementEventSource.CopyingStopped += OnCopyingStopped;
            _copyingManagementEventSource.CopyingRestarted += OnCopyingRestarted;
        }

        /// <summary>
        /// The handler is async void, so the event source does not wait for tracking, and several
        /// notifications can be in flight at once.
        /// </summary>
        private async void OnCopyingStarted(long followerId, decimal deposit)
        {
            var follower = await GetFollower(followerId);

            if (follower == null)
            {
                return;
            }

            var provider = follower.StrategyProvider;
            var details = follower.StrategyProvider.Details.NotNull();

            var evnt = new CopyingStartedEvent(provider.Id, details.CreationUtcTime,
                details.ProviderAllTimeTwroi, details.Leverage, details.DepositCurrency, details.IsLive, deposit);

            _analyticService.Track(evnt);
        }

        private async void OnCopyingStopped(long followerId)
        {
            var follower = await GetFollower(followerId);

            if (follower == null)
            {
                return;
            }

            // A missing equity value is replaced through GetValueOrDefault, so the stop is still
            // tracked rather than skipped.
            var equity = (await _followerEquityProvider.GetFollowerEquityAsync(follower, PublicCancellationToken.None)).GetValueOrDefault();

            var provider = follower.StrategyProvider;
            var details = follower.StrategyProvider.Details.NotNull();

            var evnt = new CopyingStoppedEvent(provider.Id, details.CreationUtcTime,
                details.ProviderAllTimeTwroi, details.Leverage, details.DepositCurrency, details.IsLive, equity);

            _analyticService.Track(evnt);
        }

        private async void OnCopyingRestarted(long followerId)
        {
            var follower = await GetFollower(followerId);

            if (follower == null)
            {
                return;
            }

            var equity = (await _followerEquityProvider.GetFollowerEquityAsync(follower, PublicCancellationToken.None)).GetValueOrDefault();

            var provider = follower.StrategyProvider;
            var details = follower.StrategyProvider.Details.NotNull();

            var evnt = new CopyingRestartedEvent(provider.Id, details.CreationUtcTime,
                details.ProviderAllTimeTwroi, details.Leverage, details.DepositCurrency, details.IsLive, equity);

            _analyticService.Track(evnt);
        }

        private async Task<IFollower> GetFollower(long followerId)
        {
            // Readiness is awaited first so the lookup does not run against a repository that has
            // not finished loading its followers.
            await _followerRepository.ReadyAsync(PublicCancellationToken.None);
            // SingleOrDefault gives null when no follower has the id, which the handlers treat as
            // nothing to track. It throws if more than one follower has the id, so ids are
            // expected to be unique.
            return _followerRepository.Followers.SingleOrDefault(f => f.Id == followerId);
        }

        public void Dispose()
        {
            _copyingManagementEventSource.CopyingStarted -= OnCopyingStarted;
            _copyingManagementEventSource.CopyingStopped -= OnCopyingStopped;
            _copyingManagementEventSource.CopyingRestarted -= OnCopyingRestarted;
        }
    }
}
