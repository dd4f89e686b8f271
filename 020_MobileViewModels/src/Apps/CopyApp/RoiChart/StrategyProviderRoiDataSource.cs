/*
 * Supplies ROI chart points for one strategy provider and the selected ROI period. The constructor
 * fills Rois with a flat placeholder, subscribes to readiness changes of the ROI and time
 * services, and starts a fetch. Each fetch runs on the main thread as async void. A result is
 * accepted only if the fetch was not cancelled, gave a list, and the period is still the one
 * requested. Results with fewer than two points are padded to two before they replace Rois and
 * Updated is raised. Changing StrategyRoiPeriod triggers a new fetch. Dispose unsubscribes and
 * cancels the fetch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Roi;
using Mobile.Domain.Extensions.Copy;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    public class StrategyProviderRoiDataSource : IRoiDataSource
    {
        #region Fields

        /// <summary>
        /// Copied from the source at construction. UpdateRoi can then still check it after Dispose
        /// has disposed the source, where reading Token from a disposed source would throw.
        /// </summary>
        private readonly CancellationToken _cancellationToken;

        private readonly CancellationTokenSource _cancellationTokenSource;

        private readonly ILocalTimeService _localTimeService;

        private readonly IStrategyProvider _strategyProvider;

        private readonly IStrategyProviderRoiService _strategyProviderRoiService;

        private readonly ITimeService _timeService;

        private readonly IUserTimeService _userTimeService;

        /// <summary>
        /// Currently selected period. UpdateRoi compares it after the await to detect results for a
        /// period that is no longer selected.
        /// </summary>
        private StrategyRoiPeriod _statisticPeriod;

        #endregion

        #region Construction

        public StrategyProviderRoiDataSource(IStrategyProviderRoiService strategyProviderRoiService,
            IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, ITimeService timeService,
            IUserTimeService userTimeService, ILocalTimeService localTimeService)
        {
            _strategyProviderRoiService = strategyProviderRoiService;
            _timeService = timeService;
            _userTimeService = userTimeService;
            _localTimeService = localTimeService;
            _strategyProvider = strategyProvider;
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
            _statisticPeriod = strategyRoiPeriod;
            // Rois is set before any fetch, so it is never null. This needs _statisticPeriod
            // assigned first, and it must run on the main thread because GetDefaultRoiWithValue
            // reads StrategyRoiPeriod, which asserts that.
            Rois = GetDefaultRoiWithValue();

            _strategyProviderRoiService.IsReadyChanged += UpdateRoi;
            _timeService.IsReadyChanged += UpdateRoi;

            // Fetches now in case both services are already ready, since the handlers only fire on
            // a readiness change.
            UpdateRoi();
        }

        #endregion

        #region Events

        public event Action Updated;

        #endregion

        #region Public properties

        public IReadOnlyList<Roi> Rois { get; private set; }

        /// <summary>
        /// Takes the entry for the selected period from the provider details. SingleOrDefault
        /// throws if more than one entry matches. No details or no match gives 0, and the returned
        /// Roi carries a default date.
        /// </summary>
        public Roi PeriodRoi
        {
            get
            {
                PeriodTWRoi periodRoi =
                    _strategyProvider.Details?.PeriodTwroi.SingleOrDefault(periodRoi =>
                        periodRoi.TimeFrameRoi == _statisticPeriod);

                return new Roi(default, (periodRoi?.Roi ?? 0m).RoiValueInRateToPercent());
            }
        }

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get
            {
                ThreadAssert.IsMain();

                return _statisticPeriod;
            }
            set
            {
                ThreadAssert.IsMain();

                // Setting the same period does nothing and does not refetch.
                if (value == _statisticPeriod)
                {
                    return;
                }

                _statisticPeriod = value;
                UpdateRoi();
            }
        }

        #endregion

        #region Private methods

        private async void UpdateRoi()
        {
            ThreadAssert.IsMain();

            // Leaves Rois unchanged when a service is not ready or server time is unknown. A later
            // IsReadyChanged event calls UpdateRoi again.
            if (_strategyProviderRoiService.IsNotReady() ||
                _timeService.IsNotReady() ||
                _timeService.ServerUtcNow == null)
            {
                return;
            }

            // Captured before the await so the check below can detect a period change made during
            // the fetch.
            StrategyRoiPeriod requestedPeriod = _statisticPeriod;
            IReadOnlyList<Roi> rois = await _strategyProviderRoiService.GetRoiAsync(_strategyProvider,
                requestedPeriod, _cancellationToken).HandleCancellationForNullable();

            // A cancelled fetch gives null. So does a fetch that finishes after Dispose. In both
            // cases the previous Rois stay in place. A result for a period that is no longer
            // selected is dropped as well.
            if (_cancellationToken.IsCancellationRequested || rois == null ||
                requestedPeriod != _statisticPeriod)
            {
                return;
            }

            Rois = UpdateRoiIfNeeded(rois);

            Updated.Raise();
        }

        /// <summary>
        /// Builds a flat line of two zero points, from a begin date to now. The begin date is the
        /// provider's creation time in user time; when that gives null, it is local midnight minus
        /// the period's span. Example: with no details, a 30-day span and now at 14:00 on the 15th,
        /// the line runs from midnight 30 days before the 15th to 14:00 on the 15th.
        /// </summary>
        private IReadOnlyList<Roi> GetDefaultRoiWithValue()
        {
            DateTime localNow = _localTimeService.LocalNow;
            DateTime beginDate = _userTimeService.UtcToUserTime(_strategyProvider.Details?.CreationUtcTime) ??
                                 localNow.Date.Subtract(StrategyRoiPeriod.ToTimeSpan());

            return new List<Roi>
            {
                new Roi(beginDate, 0),
                new Roi(localNow, 0)
            };
        }

        /// <summary>
        /// Two or more points pass through unchanged. An empty result gives the flat placeholder. A
        /// single point becomes a line from 0 at the begin date to that value at now, and its own
        /// date is dropped. Example: one point of 12.5% gives (begin, 0) and (now, 12.5).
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

            Roi singleRoi = rois.Single();
            double roiValueInPercent = singleRoi.RoiValueInPercent;

            DateTime localNow = _localTimeService.LocalNow;
            DateTime beginDate = _userTimeService.UtcToUserTime(_strategyProvider.Details?.CreationUtcTime) ??
                                 localNow.Date.Subtract(StrategyRoiPeriod.ToTimeSpan());

            return new List<Roi>
            {
                new Roi(beginDate, 0),
                new Roi(localNow, roiValueInPercent),
            };
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _strategyProviderRoiService.IsReadyChanged -= UpdateRoi;
            _timeService.IsReadyChanged -= UpdateRoi;

            // After this, readiness events no longer start fetches, and a fetch still pending sees
            // the cached token cancelled and leaves Rois as they are.
            _cancellationTokenSource.CancelAndDispose();
        }

        #endregion
    }
}
