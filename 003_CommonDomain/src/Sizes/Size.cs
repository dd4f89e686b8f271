/*
 * Immutable trade size of one of two kinds: lot or unit sizes carry a volume and lot size, stake
 * sizes carry only a stake. The private constructor is reached only through the three factories,
 * which set the fields of the other kind to zero. Addition, subtraction, division and ordering
 * first check that both operands share kind and lot size, throwing InvalidOperationException
 * otherwise, then work on stake or volume. Equality compares kind, lot size and the value of that
 * kind, and returns false rather than throwing for mismatches; AreComparable lets callers test
 * compatibility before using the throwing operators.
 */
namespace Common.Domain.Sizes
{
    using System;
    using System.Diagnostics;

    [DebuggerDisplay("Kind = {Kind}, Volume = {Volume}, LotSize = {LotSize}, Stake = {Stake}")]
    public class Size : IEquatable<Size>
    {
        private Size(decimal volume, decimal lotSize, decimal stake, DomainSizeKind kind)
        {
            this.Volume = volume;
            this.LotSize = lotSize;
            this.Stake = stake;
            this.Kind = kind;
        }

        public decimal Volume { get; }

        public decimal LotSize { get; }

        /// <summary>
        /// Quantity is volume in lots: volume 250000 with lot size 100000 gives 2.5. Stakes report
        /// zero; a lot size of zero makes this throw DivideByZeroException.
        /// </summary>
        public decimal Quantity => this.Kind == DomainSizeKind.Stake ? decimal.Zero : this.Volume / this.LotSize;

        public decimal Stake { get; }

        public DomainSizeKind Kind { get; }

        /// <summary>
        /// Returns the figure that matters for the kind: the stake for stakes, the volume
        /// otherwise.
        /// </summary>
        public decimal Value
        {
            get
            {
                switch (this.Kind)
                {
                    case DomainSizeKind.Stake:
                        return this.Stake;
                    default:
                        return this.Volume;
                }
            }
        }

        /// <summary>
        /// Unlike Value, any kind other than the two known ones throws ArgumentOutOfRangeException.
        /// </summary>
        public bool IsZero
        {
            get
            {
                switch (this.Kind)
                {
                    case DomainSizeKind.LotOrUnit:
                        return this.Volume == decimal.Zero;
                    case DomainSizeKind.Stake:
                        return this.Stake == decimal.Zero;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public static Size FromVolume(decimal volume, decimal lotSize)
        {
            return new Size(volume, lotSize, decimal.Zero, DomainSizeKind.LotOrUnit);
        }

        /// <summary>
        /// Stores volume, not quantity: quantity 2 with lot size 1000 stores volume 2000.
        /// </summary>
        public static Size FromQuantity(decimal quantity, decimal lotSize)
        {
            return new Size(quantity * lotSize, lotSize, decimal.Zero, DomainSizeKind.LotOrUnit);
        }

        /// <summary>
        /// Lot size is zero for every stake, so two stakes always pass the lot-size check.
        /// </summary>
        public static Size FromStake(decimal stake)
        {
            return new Size(decimal.Zero, decimal.Zero, stake, DomainSizeKind.Stake);
        }

        /// <summary>
        /// After the check the lot sizes match, so keeping x's lot size is exact; a result may be
        /// negative.
        /// </summary>
        public static Size operator -(Size x, Size y)
        {
            CheckIsValidOperation(x, y);
            switch (x.Kind)
            {
                case DomainSizeKind.Stake:
                    return FromStake(x.Stake - y.Stake);
                default:
                    return FromVolume(x.Volume - y.Volume, x.LotSize);
            }
        }

        public static Size operator +(Size x, Size y)
        {
            CheckIsValidOperation(x, y);
            switch (x.Kind)
            {
                case DomainSizeKind.Stake:
                    return FromStake(x.Stake + y.Stake);
                default:
                    return FromVolume(x.Volume + y.Volume, x.LotSize);
            }
        }

        /// <summary>
        /// No compatibility check is needed with one size; the multiplier scales stake or volume
        /// and lot size is kept.
        /// </summary>
        public static Size operator *(Size size, decimal multiplier)
        {
            switch (size.Kind)
            {
                case DomainSizeKind.Stake:
                    return FromStake(size.Stake * multiplier);
                default:
                    return FromVolume(size.Volume * multiplier, size.LotSize);
            }
        }

        public static Size operator *(decimal multiplier, Size size)
        {
            return size * multiplier;
        }

        /// <summary>
        /// Returns a plain ratio, not a Size: volume 3000 over volume 1000 gives 3. A zero divisor
        /// throws DivideByZeroException.
        /// </summary>
        public static decimal operator /(Size x, Size y)
        {
            CheckIsValidOperation(x, y);
            switch (x.Kind)
            {
                case DomainSizeKind.Stake:
                    return x.Stake / y.Stake;
                default:
                    return x.Volume / y.Volume;
            }
        }

        /// <summary>
        /// Ordering operators go through CompareTo, so incompatible sizes throw instead of
        /// returning false; CompareTo returns only -1, 0 or 1, making the exact tests valid.
        /// </summary>
        public static bool operator >(Size x, Size y)
        {
            return x.CompareTo(y) == 1;
        }

        public static bool operator >=(Size x, Size y)
        {
            return x.CompareTo(y) >= 0;
        }

        public static bool operator <=(Size x, Size y)
        {
            return x.CompareTo(y) <= 0;
        }

        public static bool operator <(Size x, Size y)
        {
            return x.CompareTo(y) == -1;
        }

        public static bool operator !=(Size x, Size y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise Equals decides, which never
        /// throws on mismatched kinds.
        /// </summary>
        public static bool operator ==(Size x, Size y)
        {
            if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
            {
                return true;
            }

            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return false;
            }

            return x.Equals(y);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // For a non-Size object the cast gives null and Equals(Size) returns false.
            return ReferenceEquals(this, obj) || this.Equals(obj as Size);
        }

        public bool Equals(Size other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // Only the field of the kind is compared, since the factories zero the other one.
            if (this.Kind != other.Kind || this.LotSize != other.LotSize)
            {
                return false;
            }

            switch (this.Kind)
            {
                case DomainSizeKind.Stake:
                    return this.Stake == other.Stake;
                default:
                    return this.Volume == other.Volume;
            }
        }

        public override int GetHashCode()
        {
            // Lot size is not hashed; equal sizes still hash alike because they share kind and
            // value and their unused field is zero.
            return ((this.Volume.GetHashCode() * 397) ^ this.Stake.GetHashCode()) * 397 ^ (int)this.Kind;
        }

        /// <summary>
        /// Same test as CheckIsValidOperation but returns false instead of throwing.
        /// </summary>
        public static bool AreComparable(Size x, Size y)
        {
            if (x.Kind != y.Kind)
            {
                return false;
            }

            return x.LotSize == y.LotSize;
        }

        public override string ToString()
        {
            switch (this.Kind)
            {
                case DomainSizeKind.Stake:
                    return $"{this.Stake} stakes";
                default:
                    return $"{this.Volume} volumes with {this.LotSize} lot size";
            }
        }

        private int CompareTo(Size other)
        {
            CheckIsValidOperation(this, other);

            switch (this.Kind)
            {
                case DomainSizeKind.Stake:
                    if (this.Stake > other.Stake)
                    {
                        return 1;
                    }

                    if (this.Stake < other.Stake)
                    {
                        return -1;
                    }

                    return 0;
                default:
                    if (this.Volume > other.Volume)
                    {
                        return 1;
                    }

                    if (this.Volume < other.Volume)
                    {
                        return -1;
                    }

                    return 0;
            }
        }

        private static void CheckIsValidOperation(Size x, Size y)
        {
            if (x.Kind != y.Kind)
            {
                throw new InvalidOperationException("Cannot operate with different kind of sizes");
            }

            if (x.LotSize != y.LotSize)
            {
                throw new InvalidOperationException($"Cannot operate with different lot sizes '{x.LotSize}' and '{y.LotSize}'");
            }
        }
    }
}
