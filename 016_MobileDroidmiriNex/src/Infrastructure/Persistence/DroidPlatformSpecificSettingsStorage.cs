using Mobile.Infrastructure.Persistence.PlatformSpecificSettings;

namespace Mobile.Droid.miriNex.Infrastructure.Persistence
{
    /// <summary>
    /// Keeps plain string settings in the private shared preferences returned by the provider for a
    /// null name.
    /// </summary>
    public class DroidPlatformSpecificSettingsStorage : IPlatformSpecificSettingsStorage
    {
        private readonly IDroidSharedPreferencesProvider _droidSharedPreferencesProvider;

        public DroidPlatformSpecificSettingsStorage(IDroidSharedPreferencesProvider droidSharedPreferencesProvider)
        {
            _droidSharedPreferencesProvider = droidSharedPreferencesProvider;
        }

        /// <inheritdoc />
        public string GetString(string key)
        {
            using Android.Content.ISharedPreferences preferences = _droidSharedPreferencesProvider
                .GetSharedPreferences(null , Android.Content.FileCreationMode.Private);
            // Returns null when the key is missing or no preferences object is available.
            return preferences?.GetString(key, null);
        }

        /// <inheritdoc />
        public void SetString(string key, string value)
        {
            using Android.Content.ISharedPreferences preferences = _droidSharedPreferencesProvider
                .GetSharedPreferences(null , Android.Content.FileCreationMode.Private);
            // Commit writes synchronously, so the value is on disk before the method returns; any
            // null link in the chain skips the write silently.
            preferences?.Edit()?.PutString(key, value)?.Commit();
        }
    }
}
