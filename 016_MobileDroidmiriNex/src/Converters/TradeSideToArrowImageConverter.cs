/*
 * Gives the chart a direction arrow bitmap for a trade side. Buy maps to the up-arrow drawable and
 * Sell to the down-arrow drawable, with the bitmap coming through BitmapCache; any other side
 * throws ArgumentOutOfRangeException.
 */
using System;
using Android.Graphics;
using Mobile.Droid.miriNex.Views.Chart;
using Common.Domain;

namespace Mobile.Droid.miriNex.Converters
{
    public static class TradeSideToArrowImageConverter
    {
        public static Bitmap ToBitmap(TradeSide tradeSide)
        {
            return BitmapCache.GetByResourceId(GetResourceId(tradeSide));
        }

        private static int GetResourceId(TradeSide value)
        {
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.ic_arrow_up_blue;

                case TradeSide.Sell:
                    return Resource.Drawable.ic_arrow_down_red;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
