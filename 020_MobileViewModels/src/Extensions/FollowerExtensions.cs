/*
 * Derives a follower's copying status, its status text and the strategy provider name shown for
 * it. The status comes only from the follower's own state, while the text and the name also depend
 * on the strategy provider. Unknown follower states throw.
 */
using System;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers;

namespace Mobile.ViewModels.Extensions
{
    public static class FollowerExtensions
    {
        public static CopyingStatus CalculateCopyingStatus(this IFollower follower)
        {
            switch (follower.FollowerStatus)
            {
                case FollowerStatus.Started:
                {
                    // A threshold above zero turns Started into ActiveEquityStopLoss; a threshold
                    // of zero or below stays Started.
                    var equityStopLossThreshold = follower.EquityStopLossThreshold;
                    return (equityStopLossThreshold > 0) ?
                        CopyingStatus.ActiveEquityStopLoss :
                        CopyingStatus.Started;
                }

                case FollowerStatus.Stopping:
                    return CopyingStatus.Stopping;

                case FollowerStatus.Stopped:
                    return CopyingStatus.Stopped;

                case FollowerStatus.Error:
                    return CopyingStatus.Error;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static string CalculateCopyingStatusDescription(this IFollower follower)
        {
            var strategyProvider = follower.StrategyProvider;

            // A provider that has no details or is marked deleted overrides every follower state,
            // so the text reads RemovedByProvider even for a started follower.
            if (strategyProvider.Details == null ||
                strategyProvider.Status == StrategyProviderStatus.Deleted)
            {
                return MobileStrings.RemovedByProvider;
            }

            switch (follower.FollowerStatus)
            {
                case FollowerStatus.Started:
                    // A started follower whose IsCollateralOver is true shows the close-only text
                    // instead of the started text.
                    return follower.IsCollateralOver
                        ? MobileStrings.CloseOnly
                        : MobileStrings.Started;

                case FollowerStatus.Stopping:
                    return MobileStrings.Stopping;

                case FollowerStatus.Stopped:
                    return MobileStrings.Stopped;

                case FollowerStatus.Error:
                    return MobileStrings.Error;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static string GetStrategyProviderName(this IFollower follower)
        {
            // This checks only the Deleted status, so a provider with null Details still shows its
            // Name here even though the status text above reads RemovedByProvider.
            return follower.StrategyProvider.Status != StrategyProviderStatus.Deleted
                ? follower.StrategyProvider.Name
                : MobileStrings.RemovedByProvider;
        }
    }
}
