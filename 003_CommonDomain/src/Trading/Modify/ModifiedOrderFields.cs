/*
 * Describes a pending order modification as six flags, one for each field that can change, with
 * value equality. Two descriptions compare and hash by their flags alone. A flag left out of the
 * constructor defaults to false, so default(ModifiedOrderFields) means that nothing changed.
 */
using System;

namespace Common.Domain.Trading.Modify
{
    /// <summary>
    /// Which fields of a pending order a modification changes; equal when the same fields change.
    /// </summary>
    public readonly struct ModifiedOrderFields : IEquatable<ModifiedOrderFields>
    {
        public ModifiedOrderFields(bool isStopLossChanged = false, bool isTakeProfitChanged = false, bool isEntryPriceChanged = false,
            bool isExpirationDateChanged = false, bool isVolumeChanged = false, bool isStakeChanged = false)
        {
            IsStopLossChanged = isStopLossChanged;
            IsTakeProfitChanged = isTakeProfitChanged;
            IsEntryPriceChanged = isEntryPriceChanged;
            IsExpirationDateChanged = isExpirationDateChanged;
            IsVolumeChanged = isVolumeChanged;
            IsStakeChanged = isStakeChanged;
        }

        public bool IsStopLossChanged { get; }
        public bool IsTakeProfitChanged { get; }
        public bool IsEntryPriceChanged { get; }
        public bool IsExpirationDateChanged { get; }
        public bool IsVolumeChanged { get; }
        public bool IsStakeChanged { get; }

        /// <summary>
        /// All six flags must match. No == or != operators are declared, so comparisons must go
        /// through Equals.
        /// </summary>
        public bool Equals(ModifiedOrderFields other)
        {
            return IsStopLossChanged == other.IsStopLossChanged
                   && IsTakeProfitChanged == other.IsTakeProfitChanged
                   && IsEntryPriceChanged == other.IsEntryPriceChanged
                   && IsExpirationDateChanged == other.IsExpirationDateChanged
                   && IsVolumeChanged == other.IsVolumeChanged
                   && IsStakeChanged == other.IsStakeChanged;
        }

        /// <summary>
        /// Null or a boxed value of another type is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ModifiedOrderFields other && Equals(other);
        }

        /// <summary>
        /// Each flag owns one bit, so the hash is a number from 0 to 63 and differs for every
        /// combination. For example, stop loss plus volume changed gives 1 | 16 = 17.
        /// </summary>
        public override int GetHashCode()
        {
            return (IsStopLossChanged ? 1 : 0)
                   | (IsTakeProfitChanged ? 2 : 0)
                   | (IsEntryPriceChanged ? 4 : 0)
                   | (IsExpirationDateChanged ? 8 : 0)
                   | (IsVolumeChanged ? 16 : 0)
                   | (IsStakeChanged ? 32 : 0);
        }
    }
}
