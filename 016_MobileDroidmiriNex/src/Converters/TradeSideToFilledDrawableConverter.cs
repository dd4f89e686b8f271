/*
 * Picks a button background. A disabled button always gets the disabled drawable, whatever its
 * side; an enabled Buy gets the buy drawable, and any other enabled side gets the sell one.
 */
using Common.Domain;

namespace Mobile.Droid.miriNex.Converters
{
    public class TradeSideToFilledDrawableConverter
    {
        public static int Convert(TradeSide tradeSide, bool enabled)
        {
            if (!enabled)
            {
                return Resource.Drawable.button_size_disabled;
            }

            if (tradeSide == TradeSide.Buy)
            {
                return Resource.Drawable.button_buy_enabled;
            }

            return Resource.Drawable.button_sell_enabled;
        }
    }
}
