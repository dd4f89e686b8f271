using System;

namespace dorlaTor.API
{
    /// <summary>
    /// Tick returned when symbol or ticks changes
    /// </summary>
    public readonly struct Tick : IEquatable<Tick>
    {
        /// <summary>
        /// Internal; values are stored without the NaN checks used elsewhere.
        /// </summary>
        internal Tick(DateTime time, double bid, double ask)
        {
            Time = time;
            Bid = bid;
            Ask = ask;
        }

        /// <summary>
        /// Gets the time of tick
        /// </summary>
        public DateTime Time { get; }

        /// <summary>
        /// Gets the bid price
        /// </summary>
        public double Bid { get; }

        /// <summary>
        /// Gets the ask price
        /// </summary>
        public double Ask { get; }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(Tick other)
        {
            // Uses the operator, which compares doubles with Equals, so NaN equals NaN here.
            return this == other;
        }

        /// <summary>
        /// Returns true if the objects are equal
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null object or a boxed value of another type is never equal.
            if (obj == null)
            {
                return false;
            }

            if (obj is Tick tick)
            {
                return Equals(tick);
            }

            return false;
        }

        /// <summary>
        /// Gets hash code of this object
        /// </summary>
        public override int GetHashCode()
        {
            // 397 is an odd multiplier that mixes the three fields; the same fields as equality,
            // so equal ticks hash equally.
            return (Time.GetHashCode() * 397 ^ Bid.GetHashCode()) * 397 ^ Ask.GetHashCode();
        }

        /// <summary>
        /// Gets string representation
        /// </summary>
        public override string ToString()
        {
            // Formats with the current culture's default DateTime and double formats.
            return $"{nameof(Time)}: {Time}, {nameof(Bid)}: {Bid}, {nameof(Ask)}: {Ask}";
        }

        /// <summary>
        /// Returns true if left and right equals
        /// </summary>
        public static bool operator ==(Tick left, Tick right)
                => left.Time.Equals(right.Time) && left.Bid.Equals(right.Bid) && left.Ask.Equals(right.Ask);

        /// <summary>
        /// Returns true if left and right are not equal
        /// </summary>
        public static bool operator !=(Tick left, Tick right) => !(left == right);
    }
}
