/*
 * Turns an ROI filter option into a protocol long range holding only a lower bound, or null for
 * Any.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Extensions
{
    public static class StrategyRoiExtensions
    {
        public static ProtoLongRange ToProtoLongRange(this StrategyRoi strategyRoi)
        {
            switch (strategyRoi)
            {
                case StrategyRoi.Any:
                    // Any returns null instead of a range object, unlike the follower filter's
                    // zero case.
                    return null;
                case StrategyRoi.MoreThanZeroPercent:
                    // Each From is the percentage in the case name times 100 plus 1, so
                    // MoreThanTenPercents gives 10 × 100 + 1 = 1001 and MoreThanZeroPercent gives
                    // 1.
                    return new ProtoLongRange { From = 1 };
                case StrategyRoi.MoreThanFivePercents:
                    return new ProtoLongRange { From = 501 };
                case StrategyRoi.MoreThanTenPercents:
                    return new ProtoLongRange { From = 1001 };
                case StrategyRoi.MoreThanFifteenPercents:
                    return new ProtoLongRange { From = 1501 };
                case StrategyRoi.MoreThanTwentyFiveFivePercents:
                    return new ProtoLongRange { From = 2501 };
                case StrategyRoi.MoreThanFiftyPercents:
                    return new ProtoLongRange { From = 5001 };
                default:
                    throw new ArgumentOutOfRangeException(nameof(strategyRoi), strategyRoi, null);
            }
        }
    }
}
