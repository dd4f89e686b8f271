/*
 * Supplies ROI chart points for one follower. It fetches the series for the selected period from
 * the follower ROI service once both that service and the time service are ready. The result is
 * exposed as Rois, with the last point as PeriodRoi. The constructor seeds a flat two-point
 * series, subscribes to both readiness events and tries a first fetch. Changing StrategyRoiPeriod
 * starts another fetch, and each completed fetch raises Updated. Dispose unsubscribes and cancels,
 * so late results are discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Common.Domain.User;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    public class FollowerRoiDataSource : IRoiDataSource
    {
        private readonly IFollower _follower;
        private readonly IFollowerRoiService _followerRoiService;
        private readonly ILocalTimeService _localTimeService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ITimeService _timeService;
        private readonly IUserTimeService _userTimeService;
        /// <summary>
        /// Changed only on the main thread through StrategyRoiPeriod; UpdateRoi compares against it
        /// after each fetch to detect a stale result.
        /// </summary>
        private StrategyRoiPeriod _historyLoadingPeriod;

        public FollowerRoiDataSource(
            IFollowerRoiService followerRoiService,
            IFollower follower,
            StrategyRoiPeriod historyLoadingPeriod,
            ITimeService timeService,
            IUserTimeService userTimeService,
            ILocalTimeService localTimeService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _follower = follower;
            _timeService = timeService;
            _userTimeService = userTimeService;
            _localTimeService = localTimeService;
            _followerRoiService = followerRoiService;

            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // Seeds a flat series from the start of copying to now, so the chart has two points
            // before any fetch completes.
            Rois = GetDefaultRoiWithValue();
            _historyLoadingPeriod = historyLoadingPeriod;

            _followerRoiService.IsReadyChanged += UpdateRoi;
            _timeService.IsReadyChanged += UpdateRoi;
            // Called directly as well as on the events, since both services may already be ready;
            // if either is not, the call returns at once and a later readiness event retries.
            UpdateRoi();
        }

        public IReadOnlyList<Roi> Rois { get; private set; }

        public Roi PeriodRoi
        {
            get
            {
                // When every point is zero, including the flat seed, the default value is returned
                // instead of the last point, so an all-zero series reports no period ROI.
                if (!AreRoisEmpty(Rois))
                {
                    return Rois.Last();
                }

                return default;
            }
        }

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get
            {
                ThreadAssert.IsMain();
                return _historyLoadingPeriod;
            }
            set
            {
                ThreadAssert.IsMain();
                // Re-assigning the current period does nothing; only a different period starts a
                // new fetch.
                if (value == _historyLoadingPeriod)
                {
                    return;
                }

                _historyLoadingPeriod = value;
                UpdateRoi();
            }
        }

        public event Action? Updated;

        private async void UpdateRoi()
        {
            ThreadAssert.IsMain();
            // Without a server time there is no request time, so the fetch waits for the next
            // readiness event or period change.
            if (_followerRoiService.IsNotReady() || _timeService.IsNotReady() || !_timeService.ServerUtcNow.HasValue)
            {
                return;
            }

            DateTime requestTime = _timeService.ServerUtcNow.Value;
            // Captured before the await so the check below can tell whether the period changed
            // while the request was in flight.
            StrategyRoiPeriod requestedPeriod = _historyLoadingPeriod;
            IReadOnlyList<Roi>? result = await _followerRoiService.GetRoiAsync(_follower, requestedPeriod,
                    requestTime, _privateCancellationToken.PublicToken)
                .HandleCancellationForNullable();

            // A result for a period that is no longer selected is dropped.
            if (_privateCancellationToken.IsCanceled || requestedPeriod != _historyLoadingPeriod)
            {
                return;
            }

            // A null result keeps the previous Rois and raises no Updated.
            if (result == null)
            {
                return;
            }

            Rois = UpdateRoiIfNeeded(result);
            Updated.Raise();
        }

        private static bool AreRoisEmpty(IReadOnlyList<Roi> rois)
        {
            return rois.All(r => r!.RoiValueInPercent == 0);
        }

        private IReadOnlyList<Roi> GetDefaultRoiWithValue()
        {
            DateTime endTime = _localTimeService.LocalNow;
            DateTime startTime = _userTimeService.UtcToUserTime(_follower.StartCopyingUtcDateTime);

            return new List<Roi>
            {
                new Roi(startTime, 0),
                new Roi(endTime, 0)
            };
        }

        /// <summary>
        /// Normalises a fetched series into something drawable: two or more points pass through
        /// unchanged, and none gives the flat default. A single point of, say, 5 becomes two
        /// points, (start of copying, 0) and (local now, 5).
        /// </summary>
        private IReadOnlyList<Roi> UpdateRoiIfNeeded(IReadOnlyList<Roi> rois)
        {
            if (rois.Count > 1)
            {
                return rois;
            }

            if (rois.Count == 0)
            {
                return GetDefaultRoiWithValue();
            }

            var value = rois.Single()!.RoiValueInPercent;

            DateTime now = _localTimeService.LocalNow;
            DateTime startCopyingTime = _userTimeService.UtcToUserTime(_follower.StartCopyingUtcDateTime);
            return new List<Roi>
            {
                new Roi(startCopyingTime, 0),
                new Roi(now, value)
            };
        }

        public void Dispose()
        {
            _followerRoiService.IsReadyChanged -= UpdateRoi;
            _timeService.IsReadyChanged -= UpdateRoi;
            // Cancelling makes any in-flight UpdateRoi return at its IsCanceled check instead of
            // replacing Rois.
            _privateCancellationToken.Cancel();
        }
    }
}
