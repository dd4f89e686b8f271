/*
 * Immutable take-profit setting, expressed either as an absolute price or as a pip distance,
 * selected by PriceMode. The factory methods return null when the needed value is missing, so a
 * null nullable struct stands for no take profit. CreateFrom derives a new setting for an order
 * whose entry price moves: it shifts an absolute take profit by the same amount and copies any
 * other mode. Equality compares all three properties.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Trading.Orders;

namespace Common.Domain.Protection
{
    public struct TakeProfitProtection : IEquatable<TakeProfitProtection>
    {
        public ProtectionMode PriceMode { get; }

        public decimal? AbsoluteTakeProfit { get; }

        public decimal? RelativeTakeProfit { get; }

        private TakeProfitProtection(ProtectionMode priceMode, decimal? absoluteTakeProfit, decimal? relativeTakeProfit)
        {
            PriceMode = priceMode;
            AbsoluteTakeProfit = absoluteTakeProfit;
            RelativeTakeProfit = relativeTakeProfit;
        }

        public static TakeProfitProtection? FromAbsoluteTakeProfit(decimal? absoluteTakeProfit)
        {
            if (!absoluteTakeProfit.HasValue)
                return null;

            return new TakeProfitProtection(ProtectionMode.Price, absoluteTakeProfit.Value, null);
        }

        public static TakeProfitProtection? FromRelativeTakeProfit(decimal? relativeTakeProfit)
        {
            if (!relativeTakeProfit.HasValue)
                return null;

            return new TakeProfitProtection(ProtectionMode.Pips, null, relativeTakeProfit.Value);
        }

        public static TakeProfitProtection? TryCreate(ProtectionMode mode, decimal? absoluteTakeProfit, decimal? relativeTakeProfit)
        {
            // Any mode other than Pips, including Price and any other value, is treated as
            // absolute.
            switch (mode)
            {
                case ProtectionMode.Pips:
                    return FromRelativeTakeProfit(relativeTakeProfit);
                default:
                    return FromAbsoluteTakeProfit(absoluteTakeProfit);
            }
        }

        public bool Equals(TakeProfitProtection other)
        {
            return PriceMode == other.PriceMode && AbsoluteTakeProfit == other.AbsoluteTakeProfit && RelativeTakeProfit == other.RelativeTakeProfit;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            return obj is TakeProfitProtection && Equals((TakeProfitProtection)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 and XOR-ing mixes the fields, and unchecked lets the
                // multiplication wrap instead of throwing in a checked build.
                var hasCodeForPriceMode = (int)PriceMode * 397;
                var hasCodeForAbsolutePrice = AbsoluteTakeProfit.GetHashCode();
                return (hasCodeForPriceMode ^ hasCodeForAbsolutePrice) * 397 ^ RelativeTakeProfit.GetHashCode();
            }
        }

        /// <summary>
        /// The operators take nullable operands, so two nulls are equal and null never equals a
        /// value; non-null pairs are compared through Equals.
        /// </summary>
        public static bool operator ==(TakeProfitProtection? first, TakeProfitProtection? second)
        {
            return EqualityComparer<TakeProfitProtection?>.Default.Equals(first, second);
        }

        public static bool operator !=(TakeProfitProtection? first, TakeProfitProtection? second)
        {
            return !(first == second);
        }

        public static TakeProfitProtection? CreateFrom(IOrder order, decimal newPrice)
        {
            if (order.ProtectionPriceMode == ProtectionMode.Price)
            {
                // Example: entry 1.1000, take profit 1.1050 and new price 1.1020 give a diff of
                // 0.0020 and a new take profit of 1.1070, keeping the same distance. A null
                // TakeProfit makes the sum null, and so the result is null.
                var diff = newPrice - order.EntryPrice;
                var newTakeProfitAbsoluteValue = order.TakeProfit + diff;
                return FromAbsoluteTakeProfit(newTakeProfitAbsoluteValue);
            }
            // Orders in any other mode are copied as they are, and a null mode gives null.
            return CopyFrom(order);
        }

        [Obsolete("Use IOrderProtectionFactory instead")]
        private static TakeProfitProtection? CopyFrom(IOrder order)
        {
            var mode = order.ProtectionPriceMode;
            if (mode == null)
            {
                return null;
            }

            switch (mode.Value)
            {
                case ProtectionMode.Pips:
                    return FromRelativeTakeProfit(order.TakeProfitInPips);
                case ProtectionMode.Price:
                    return FromAbsoluteTakeProfit(order.TakeProfit);
                default:
                    return null;
            }
        }
    }
}
