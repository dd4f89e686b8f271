/*
 * Picks a border background drawable for a trade side: green for Buy, red for Sell, or a
 * semi-transparent border when disabled. It is a plain static helper, not a binding converter.
 */
using System;

namespace Mobile.Droid.miriNex.Converters
{
    using Mobile.Droid.miriNex;
    using Common.Domain;

    public class TradeSideToBorderDrawableConverter
    {
        public static int Convert(TradeSide value, bool enabled = true)
        {
            // Checked first, so a disabled control gets the semi-transparent border whatever the
            // side, even an undefined one.
            if (!enabled)
            {
                return Resource.Drawable.semi_transparent_border_background;
            }

            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.green_border_background;
                case TradeSide.Sell:
                    return Resource.Drawable.red_border_background;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
