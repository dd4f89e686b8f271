/*
 * Key names for the platform-specific settings storage, covering the current culture and its Droid
 * UI thread cache.
 */
namespace Mobile.Infrastructure.Persistence.PlatformSpecificSettings
{
    public static class PlatformSpecificSettingsKeys
    {
        public const string CurrentCulture = "current.culture";
        public const string CurrentCultureDroidUIThreadCache = "current.culture.droid.ui.thread.cache";
    }
}
