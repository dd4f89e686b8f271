/*
 * One day's follower count in a strategy provider's chart, with value equality on the day and the
 * count.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowersChartDay : IStrategyProviderFollowersChartDay, IEquatable<StrategyProviderFollowersChartDay>
    {
        public StrategyProviderFollowersChartDay(DateTime day, long followersCount)
        {
            // The given time is stored as DayUtc without any conversion to UTC.
            DayUtc = day;
            FollowersCount = followersCount;
        }

        public bool Equals(StrategyProviderFollowersChartDay? other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // DateTime.Equals compares ticks only, so the same instant with different Kind values
            // counts as equal.
            return DayUtc.Equals(other.DayUtc) && FollowersCount == other.FollowersCount;
        }

        public DateTime DayUtc { get; }
        public long FollowersCount { get; }

        public override bool Equals(object? obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The exact runtime types must match for the object overload to report equality.
            if (obj.GetType() != GetType())
                return false;
            return Equals((StrategyProviderFollowersChartDay) obj);
        }

        public override int GetHashCode() => HashCode.Combine(DayUtc, FollowersCount);

        /// <summary>
        /// Static Equals makes two nulls equal and a null paired with an instance unequal.
        /// </summary>
        public static bool operator ==(StrategyProviderFollowersChartDay? left, StrategyProviderFollowersChartDay? right) => Equals(left, right);
        public static bool operator !=(StrategyProviderFollowersChartDay? left, StrategyProviderFollowersChartDay? right) => !Equals(left, right);
    }
}
