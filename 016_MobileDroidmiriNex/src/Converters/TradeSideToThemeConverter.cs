/*
 * Picks a style resource for a trade side: the Buy or Sell style, or SemiTransparent when
 * disabled. Code calls the static Convert with an enabled flag, while bindings go through the
 * override.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using Mobile.Droid.miriNex;
using MvvmCross.Platform.Converters;
using Common.Domain;

namespace Mobile.Droid.miriNex.Converters
{
    public class TradeSideToThemeConverter : MvxValueConverter<TradeSide, int>
    {
        public static readonly TradeSideToThemeConverter Instance = new TradeSideToThemeConverter();

        public static int Convert(TradeSide value, bool enabled = true)
        {
            // Checked before the side, so a disabled control always gets SemiTransparent.
            if (!enabled)
            {
                return Resource.Style.SemiTransparent;
            }

            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Style.Buy;
                case TradeSide.Sell:
                    return Resource.Style.Sell;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Bindings cannot pass the enabled flag, so they always get the Buy or Sell style.
        /// </summary>
        protected override int Convert(
            TradeSide value,
            [CanBeNull] Type targetType,
            [CanBeNull] object parameter,
            [NotNull] CultureInfo culture) => Convert(value, true);
    }
}
