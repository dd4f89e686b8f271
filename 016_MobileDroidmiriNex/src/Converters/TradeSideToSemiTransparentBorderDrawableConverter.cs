/*
 * Maps a trade side to a semi-transparent border drawable, green for Buy and red for Sell. Unlike
 * TradeSideToBorderDrawableConverter, it takes no enabled flag. The binding override forwards to
 * the public static Convert.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using Mobile.Droid.miriNex;
using MvvmCross.Platform.Converters;
using Common.Domain;

namespace Mobile.Droid.miriNex.Converters
{
    public class TradeSideToSemiTransparentBorderDrawableConverter : MvxValueConverter<TradeSide, int>
    {
        public static readonly TradeSideToSemiTransparentBorderDrawableConverter Instance = new TradeSideToSemiTransparentBorderDrawableConverter();

        public static int Convert(TradeSide value)
        {
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.semi_transparentgreen_border_background;
                case TradeSide.Sell:
                    return Resource.Drawable.semi_transparentred_border_background;
                // Any value other than Buy or Sell, such as a cast integer, throws
                // ArgumentOutOfRangeException that carries the value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Parameter and culture are ignored, so bindings and direct callers get identical results.
        /// </summary>
        protected override int Convert(
            TradeSide value,
            [CanBeNull] Type targetType,
            [CanBeNull] object parameter,
            [NotNull] CultureInfo culture) => Convert(value);
    }
}
