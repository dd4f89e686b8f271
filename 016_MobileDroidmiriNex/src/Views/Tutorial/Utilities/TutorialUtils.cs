using Android.Content;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public static class TutorialUtils
    {
        /// <summary>
        /// Height of the system status bar in pixels, from the platform's own dimension; 0 where
        /// the platform has none.
        /// </summary>
        public static int GetStatusBarHeight(Context context)
        {
            var resources = context?.Resources;
            if (resources == null)
                return 0;

            var resourceId = resources.GetIdentifier("status_bar_height", "dimen", "android");
            return resourceId > 0 ? resources.GetDimensionPixelSize(resourceId) : 0;
        }
    }
}
