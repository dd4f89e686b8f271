/*
 * A value key that pairs a DateTime with a decimal Offset, so entries sharing one time stay
 * distinct and can be sorted. Equality and the hash use both parts. Ordering compares the DateTime
 * first and uses Offset only to break a tie.
 */
using System;
using Common.Domain.Extensions;

namespace Common.Domain.TrendBars
{
    [Serializable]
    public struct DateTimeKey : IComparable<DateTimeKey>
    {
        public static DateTimeKey MinValue = DateTime.MinValue.ToDateTimeWithZeroOffset();
        public static DateTimeKey MaxValue = DateTime.MaxValue.ToDateTimeWithZeroOffset();

        /// <summary>
        /// A null, or a boxed value of another type, is never equal; a boxed DateTimeKey is unboxed
        /// and compared field by field.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is DateTimeKey && Equals((DateTimeKey)obj);
        }

        /// <summary>
        /// Mixes both fields so keys that are equal under Equals share a hash; unchecked lets the
        /// multiplication wrap on overflow instead of throwing.
        /// </summary>
        public override Int32 GetHashCode()
        {
            unchecked
            {
                return (DateTime.GetHashCode()*397) ^ Offset.GetHashCode();
            }
        }

        public DateTimeKey(DateTime dateTime, Decimal offset)
            : this()
        {
            DateTime = dateTime;
            Offset = offset;
        }

        private bool Equals(DateTimeKey other)
        {
            return DateTime.Equals(other.DateTime) && Offset == other.Offset;
        }

        public static Boolean operator ==(DateTimeKey first, DateTimeKey second)
        {
            return first.Equals(second);
        }

        public static Boolean operator !=(DateTimeKey first, DateTimeKey second)
        {
            return !(first == second);
        }

        public DateTime DateTime { get; private set; }

        public Decimal Offset { get; private set; }

        /// <summary>
        /// Example: two keys at 10:00 with offsets 1 and 2 are ordered by Offset, and the first
        /// gets a negative result; keys at different times never look at Offset.
        /// </summary>
        public Int32 CompareTo(DateTimeKey other)
        {
            var result = DateTime.CompareTo(other.DateTime);

            if (result == 0)
            {
                result = Offset.CompareTo(other.Offset);
            }

            return result;
        }

        public static Boolean operator >=(DateTimeKey first, DateTimeKey second)
        {
            return first.CompareTo(second) >= 0;
        }

        public static Boolean operator <=(DateTimeKey first, DateTimeKey second)
        {
            return first.CompareTo(second) <= 0;
        }

        /// <summary>
        /// Only the DateTime parts are subtracted, so keys that differ just in Offset give
        /// TimeSpan.Zero.
        /// </summary>
        public static TimeSpan operator -(DateTimeKey first, DateTimeKey second)
        {
            return first.DateTime - second.DateTime;
        }

        public static Boolean operator <(DateTimeKey first, DateTimeKey second)
        {
            return first.CompareTo(second) < 0;
        }

        public static Boolean operator >(DateTimeKey first, DateTimeKey second)
        {
            return first.CompareTo(second) > 0;
        }

        public override String ToString()
        {
            return String.Format("{0} [{1}]", DateTime, Offset);
        }
    }
}
