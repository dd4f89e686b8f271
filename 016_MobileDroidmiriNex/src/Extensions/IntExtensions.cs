using System;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class IntExtensions
    {
        /// <summary>
        /// Density-independent pixels to whole screen pixels, by the display density the app's
        /// scale was initialized with.
        /// </summary>
        public static int DpToPx(this int dp)
        {
            return (int)Math.Round(dp.ToPixels());
        }
    }
}
