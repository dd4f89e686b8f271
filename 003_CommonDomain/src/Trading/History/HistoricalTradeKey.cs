/*
 * Identifies a historical trade by deal id together with creation time. Two keys are equal only
 * when both fields match, and the hash uses both fields, so keys behave consistently in
 * dictionaries and sets.
 */
using System;

namespace Common.Domain.Trading.History
{
    public class HistoricalTradeKey : IEquatable<HistoricalTradeKey>
    {
        public HistoricalTradeKey(long dealId, DateTime createTime)
        {
            Id = dealId;
            CreateTime = createTime;
        }

        public DateTime CreateTime { get; }

        public long Id { get; }

        public bool Equals(HistoricalTradeKey other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The same id with different creation times gives different keys.
            return CreateTime.Equals(other.CreateTime) &&
                   Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The runtime types must match exactly, so a subclass instance never equals a
            // base-class key even with the same fields.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((HistoricalTradeKey)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes both fields by multiplying and XOR-ing; unchecked lets the multiplication
                // wrap instead of throwing in a checked build.
                return (CreateTime.GetHashCode() * 397) ^ Id.GetHashCode();
            }
        }
    }
}
