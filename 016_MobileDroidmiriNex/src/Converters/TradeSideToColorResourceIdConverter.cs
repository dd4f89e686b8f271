/*
 * Static helper that gives a color resource id for a trade side: defaultBuyColor for Buy,
 * defaultSellColor for Sell, and semiTransparentColor when disabled.
 */
using System;
using Mobile.Droid.miriNex;
using Common.Domain;

namespace Mobile.Droid.miriNex.Converters
{
    public static class TradeSideToColorResourceIdConverter
    {
        public static int Convert(TradeSide value, bool enabled = true)
        {
            // The disabled check comes first, so the side is not looked at then; with enabled
            // true, an undefined side throws.
            if (!enabled)
            {
                return Resource.Color.semiTransparentColor;
            }

            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Color.defaultBuyColor;
                case TradeSide.Sell:
                    return Resource.Color.defaultSellColor;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
