/*
 * Static helper that chooses a border drawable from a trend direction: green for Up, Same or no
 * direction, red for Down, and semi-transparent when disabled.
 */
using System;
using Mobile.Droid.miriNex;
using Common.Domain.Symbols.Trend;

namespace Mobile.Droid.miriNex.Converters
{
    public class TrendDirectionToBorderDrawableConverter
    {
        public static int Convert(TrendDirection? value, bool enabled)
        {
            if (!enabled)
            {
                return Resource.Drawable.semi_transparent_border_background;
            }

            // Switch on the nullable value: null and Same join Up on green, and any other value
            // skips every case and reaches the throw below.
            switch (value)
            {
                case null:
                case TrendDirection.Same:
                    return Resource.Drawable.green_border_background;
                case TrendDirection.Up:
                    return Resource.Drawable.green_border_background;
                case TrendDirection.Down:
                    return Resource.Drawable.red_border_background;
            }

            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }
}
