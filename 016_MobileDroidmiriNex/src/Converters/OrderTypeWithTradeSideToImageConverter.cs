/*
 * Turns a pending order's type and side into a chart icon bitmap. GetResourceId picks a drawable
 * id for each of the six buy and sell limit, stop and stop-limit cases, and ToBitmap fetches the
 * bitmap for that id through BitmapCache.
 */
using System;
using Android.Graphics;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.Droid.miriNex.Converters
{
    public class OrderTypeWithTradeSideToImageConverter
    {
        public static Bitmap ToBitmap(PendingOrderTypeWithTradeSide value)
        {
            return BitmapCache.GetByResourceId(GetResourceId(value));
        }
        private static int GetResourceId(PendingOrderTypeWithTradeSide value)
        {
            switch (value)
            {
                case PendingOrderTypeWithTradeSide.BuyLimit:
                    return Resource.Drawable.ic_limit_buy_red;

                case PendingOrderTypeWithTradeSide.SellLimit:
                    return Resource.Drawable.ic_limit_sell_blue;

                case PendingOrderTypeWithTradeSide.BuyStop:
                    return Resource.Drawable.ic_stop_buy_red;

                case PendingOrderTypeWithTradeSide.SellStop:
                    return Resource.Drawable.ic_stop_sell_blue;

                case PendingOrderTypeWithTradeSide.BuyStopLimit:
                    return Resource.Drawable.ic_stop_limit_buy_red;

                case PendingOrderTypeWithTradeSide.SellStopLimit:
                    return Resource.Drawable.ic_stop_limit_sell_blue;

                // Any value outside the six listed cases throws, so a new enum member needs its
                // own case and drawable here before it can be drawn.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
