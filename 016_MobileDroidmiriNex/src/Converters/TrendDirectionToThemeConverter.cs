/*
 * Static helper that chooses a style resource from a trend direction: Buy for Up, Same or null,
 * Sell for Down, and SemiTransparent when disabled. It mirrors
 * TrendDirectionToBorderDrawableConverter.
 */
using System;
using JetBrains.Annotations;
using Mobile.Droid.miriNex;
using MvvmCross.Platform.Converters;
using Common.Domain.Symbols.Trend;

namespace Mobile.Droid.miriNex.Converters
{
    public class TrendDirectionToThemeConverter
    {
        public static int Convert(TrendDirection? value, bool enabled)
        {
            if (!enabled)
            {
                return Resource.Style.SemiTransparent;
            }

            switch (value)
            {
                case null:
                case TrendDirection.Same:
                    return Resource.Style.Buy;
                case TrendDirection.Up:
                    return Resource.Style.Buy;
                case TrendDirection.Down:
                    return Resource.Style.Sell;
            }

            // Reached only by values that match no case, since every matched case returns.
            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }
}
