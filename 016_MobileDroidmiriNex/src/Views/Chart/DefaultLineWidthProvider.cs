/*
 * Returns the default chart line width from the application's dimension resources, already
 * converted to pixels by GetDimension.
 */
using Android.Content;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using Mobile.Droid.miriNex.Infrastructure;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public static class DefaultLineWidthProvider
    {
        public static float GetDefaultLineWidthInPixels() =>
            ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.ctrader_chartWidth);
    }
}
