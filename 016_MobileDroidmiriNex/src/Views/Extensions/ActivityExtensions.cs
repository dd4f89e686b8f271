/*
 * Sets the activity's layout direction by hand on Android versions below N, and only when the
 * cached culture service holds a value and the phone culture differs from the app culture. The
 * direction is then RTL or LTR depending on the service.
 */
using Android.App;
using Core.Framework.Extension.Exceptions;
using Android.OS;
using Android.Views;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Extensions
{
	public static class ActivityExtensions
    {
        public static void InitLayoutDirection (this Activity activity)
        {
            // On API 24 (N) and above it returns at once and leaves the window's layout direction
            // unchanged.
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.N)
                return;
            
            var droidCachedCultureService = RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService> ();
            if (!droidCachedCultureService.HasValue || !droidCachedCultureService.IsPhoneCultureDiffersFromAppCulture)
                return;

            // NotNull is applied to Window before DecorView is used.
            activity.Window.NotNull().DecorView.LayoutDirection = droidCachedCultureService.IsRightToLeftLayout ? LayoutDirection.Rtl : LayoutDirection.Ltr;
        }        
    }
}
