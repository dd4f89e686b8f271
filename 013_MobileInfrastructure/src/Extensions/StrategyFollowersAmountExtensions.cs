/*
 * Turns a follower-count filter option into a protocol integer range with only the lower bound
 * set, from 0 up to 500.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Extensions
{
    public static class StrategyFollowersAmountExtensions
    {
        public static ProtoIntRange ToProtoIntRange(this StrategyFollowersAmount followersAmount)
        {
            switch (followersAmount)
            {
                case StrategyFollowersAmount.FromZero:
                    // All still sends a range starting at 0, unlike StrategyRoi.Any, which sends
                    // null.
                    return new ProtoIntRange { From = 0 };
                // Each case sets From to the count in its name, so FromFifty gives From = 50; no
                // case sets an upper bound.
                case StrategyFollowersAmount.FromTen:
                    return new ProtoIntRange { From = 10 };
                case StrategyFollowersAmount.FromFifty:
                    return new ProtoIntRange { From = 50 };
                case StrategyFollowersAmount.FromOneHundred:
                    return new ProtoIntRange { From = 100 };
                case StrategyFollowersAmount.FromTwoHundredAndFifty:
                    return new ProtoIntRange { From = 250 };
                case StrategyFollowersAmount.FromFiveHundred:
                    return new ProtoIntRange { From = 500 };
                default:
                    // Unlisted values throw ArgumentOutOfRangeException rather than yielding an
                    // open range.
                    throw new ArgumentOutOfRangeException(nameof(followersAmount), followersAmount, null);
            }
        }
    }
}
