/*
 * Supplies a follower's return-on-investment figures, reporting the time-weighted ROI request
 * service's ready status as its own. GetRoiAsync loads time-weighted values for a period ending at
 * the given time and has the ROI calculator turn them into an array. GetAllTimeRoiAsync forwards
 * the loaded value unchanged. Each entry point asserts that it is called on the main thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.Followers.Roi
{
    [Export(InstanceKind.Single, typeof (IFollowerRoiService))]
    public sealed class FollowerRoiService : ReadyStatusWrapper, IFollowerRoiService
    {
        private readonly IFollowerTimeWeightedRoiRequestService _followerTimeWeightedRoiRequestService;
        private readonly IRoiCalculator _roiCalculator;

        public FollowerRoiService(IFollowerTimeWeightedRoiRequestService followerTimeWeightedRoiRequestService,
            IRoiCalculator roiCalculator)
            : base(followerTimeWeightedRoiRequestService)
        {
            ThreadAssert.IsMain();

            _followerTimeWeightedRoiRequestService = followerTimeWeightedRoiRequestService;
            _roiCalculator = roiCalculator;
        }

        public async Task<Copy.Roi.Roi[]> GetRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, DateTime to,
            IPublicCancellationToken publicCancellationToken)
        {
            ThreadAssert.IsMain();

            var timeWeightedRois = await _followerTimeWeightedRoiRequestService.LoadRoiAsync(follower, strategyRoiPeriod,
                to, publicCancellationToken);

            // A null load is returned as null without reaching the calculator, so callers receive
            // null rather than an array.
            if (timeWeightedRois == null) return null;

            var roi = _roiCalculator.CalculateRoi(timeWeightedRois);

            // Copies the calculator's output into an array for the caller.
            return roi.ToArray();
        }

        public async Task<decimal?> GetAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken)
        {
            ThreadAssert.IsMain();

            return await _followerTimeWeightedRoiRequestService.LoadAllTimeRoiAsync(follower, publicCancellationToken);
        }
    }
}
