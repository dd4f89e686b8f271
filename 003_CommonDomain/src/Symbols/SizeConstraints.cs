using System;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// The smallest and largest order size and the step between sizes, in one unit (stake, lots or
    /// units). Equal when all three are equal.
    /// </summary>
    public readonly struct SizeConstraints : ISizeConstraints, IEquatable<SizeConstraints>
    {
        public SizeConstraints(decimal min, decimal max, decimal step)
        {
            Min = min;
            Max = max;
            Step = step;
        }

        public decimal Min { get; }

        public decimal Max { get; }

        public decimal Step { get; }

        public bool Equals(SizeConstraints other)
        {
            return Min == other.Min && Max == other.Max && Step == other.Step;
        }

        public override bool Equals(object obj)
        {
            return obj is SizeConstraints other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Min, Max, Step);
        }

        public override string ToString()
        {
            return $"Min: {Min}, Max: {Max}, Step: {Step}";
        }
    }
}
