/*
 * Creates a context whose configuration uses the app's chosen language instead of the phone's,
 * including its layout direction for right-to-left languages. WrapIfNeeded returns the given
 * context unchanged unless the cached culture service has a value, reports a different culture and
 * has a language code. Otherwise it sets process-wide default locales and returns a configuration
 * context built from an override configuration.
 */
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

using Java.Util;

using Mobile.Domain.Application;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class RtlLanguageSupportAndroidContextWrapper : ContextWrapper
    {
        private RtlLanguageSupportAndroidContextWrapper(Context context) : base(context)
        {
        }

        public static Context WrapIfNeeded(Context context)
        {
            // Covers a null context as well as one without resources or configuration.
            if (context?.Resources?.Configuration == null)
                return context;

            var cachedCultureService = RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService>();

            if (!cachedCultureService.HasValue
                || !cachedCultureService.IsPhoneCultureDiffersFromAppCulture
                || cachedCultureService.LanguageCode == null)
                return context;

            var overrideLocale = new Locale(cachedCultureService.LanguageCode);
            var overrideConfig = new Android.Content.Res.Configuration();

            // Also changes the Java default locale for the whole process, not only for the
            // returned context.
            Locale.Default = overrideLocale;

            SetLocaleToConfiguration(overrideLocale, overrideConfig);

            // Derives left-to-right or right-to-left direction from the locale.
            overrideConfig.SetLayoutDirection(overrideLocale);

            return context.CreateConfigurationContext(overrideConfig);
        }

        private static void SetLocaleToConfiguration(Locale locale, Android.Content.Res.Configuration config)
        {
            // Android N and later use locale lists, so the list default and Configuration.Locales
            // are set as well. Older versions only take the single Locale field.
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.N)
            {
                config.SetLocale(locale);

                var localeList = new LocaleList(locale);
                LocaleList.Default = localeList;
                config.Locales = localeList;
            }
            else
            {
                config.Locale = locale;
            }
        }
    }
}
