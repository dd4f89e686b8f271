/*
 * Carries the inputs of one strategy-provider ROI request together with a TaskCompletionSource
 * that the code servicing the request completes, so the requester can await the resulting
 * ITimeWeightedRoi array.
 */
using Mobile.Domain.Copy.Roi;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.StrategyProviders.Rois
{
    public sealed class StrategyProviderRoiRequestContext
    {
        public StrategyProviderRoiRequestContext(long strategyProviderId,
                                                 StrategyRoiPeriod strategyRoiPeriod,
                                                 DateTime? traderRegistrationUtcDateTime)
        {
            StrategyProviderId = strategyProviderId;
            StrategyRoiPeriod = strategyRoiPeriod;
            TraderRegistrationUtcDateTime = traderRegistrationUtcDateTime;

            // Each context owns its own source, so awaiters see only this request's outcome.
            TaskCompletionSource = new TaskCompletionSource<ITimeWeightedRoi[]>();
        }

        public long StrategyProviderId { get; }
        public StrategyRoiPeriod StrategyRoiPeriod { get; }
        public DateTime? TraderRegistrationUtcDateTime { get; }
        public TaskCompletionSource<ITimeWeightedRoi[]> TaskCompletionSource { get; }
    }
}
