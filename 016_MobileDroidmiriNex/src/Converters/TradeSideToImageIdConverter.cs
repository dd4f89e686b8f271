/*
 * Maps a trade side to the plain buy or sell symbol card drawable id and throws for any other
 * side. These are the same images TradeSideAndOrderTypeToImageIdConverter falls back to when the
 * order type has no image of its own.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Common.Domain;

namespace Mobile.Droid.miriNex.Converters
{
    public class TradeSideToImageIdConverter : MvxValueConverter<TradeSide, int>
    {
        protected override int Convert(TradeSide value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.symbol_card_buy;

                case TradeSide.Sell:
                    return Resource.Drawable.symbol_card_sell;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public static readonly TradeSideToImageIdConverter Instance = new TradeSideToImageIdConverter();
    }
}
