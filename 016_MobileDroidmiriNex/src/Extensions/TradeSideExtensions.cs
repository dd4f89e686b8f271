/*
 * Maps a trade side to its color resource id, green for Buy and red for Sell, and resolves that id
 * to an Android color.
 */
using Android.Graphics;
using Common.Domain;
using System;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TradeSideExtensions
    {
        public static Color ToColor(this TradeSide tradeSide)
            => ColorExtensions.ColorFromResourceId(ToColorId(tradeSide));

        public static int ToColorId(this TradeSide tradeSide)
        {
            if (tradeSide == TradeSide.Buy)
                return Resource.Color.c_positive_green;

            if (tradeSide == TradeSide.Sell)
                return Resource.Color.c_negative_red;

            // Any side other than Buy or Sell throws ArgumentOutOfRangeException.
            throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
        }
    }
}
