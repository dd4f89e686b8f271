/*
 * Compares the user's chosen language with Android configurations. One check asks whether the
 * application resources use a language other than the chosen one. The other asks whether the main
 * activity's layout direction disagrees with that language's script direction.
 */
using System.Globalization;
using AndroidApp = Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Core.Framework.Extension.Application;
using Java.Util;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.Infrastructure.Services.Culture;
using Resources = Android.Content.Res.Resources;

namespace Mobile.Droid.miriNex.Services.Culture
{
    public class PhoneCultureService: IPhoneCultureService
    {
        public bool CheckIfAppHasDifferentLanguageInUIThread(string userSelectedLanguage)
        {
            Android.Content.Res.Configuration? appConfiguration = ApplicationContext.Instance.Resources?.Configuration;
            Android.Content.Res.Configuration? systemConfiguration = Resources.System?.Configuration;
            // Without either configuration, no mismatch is reported.
            if (appConfiguration == null || systemConfiguration == null)
            {
                return false;
            }
            string? appLocale = GetLocale(appConfiguration)?.Language;
            string? systemLocale = GetLocale(systemConfiguration)?.Language;
            // Both branches come down to whether the app language differs from the selection. For
            // example, user "de", system "en", app "en" gives true, and app "de" gives false.
            return systemLocale != userSelectedLanguage ? appLocale != userSelectedLanguage : appLocale != systemLocale;
        }

        public bool CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(string userSelectedLanguage)
        {
            Android.Content.Res.Configuration? activityConfiguration = Resolver.Instance.Resolve<IMainThreadMainActivityProvider>().MainActivity?.Resources?.Configuration;
            if (activityConfiguration == null)
            {
                // A missing activity configuration counts as a mismatch.
                return true;
            }
            var cultureInfo = new CultureInfo(userSelectedLanguage);
            var isRtlUserLanguage = cultureInfo.TextInfo.IsRightToLeft;
            var isRtlActivityLayout = activityConfiguration.LayoutDirection == LayoutDirection.Rtl;
            return isRtlUserLanguage != isRtlActivityLayout;
        }
        
        private static Locale GetLocale(Android.Content.Res.Configuration configuration)
        {
            // Before Nougat (API 24) a configuration has a single Locale; later versions take the
            // first entry of its locale list.
            if (Build.VERSION.SdkInt < BuildVersionCodes.N)
            {
                return configuration.Locale;
            }
            else
            {
                return configuration.Locales.Get(0);
            }
        }
    }
}
