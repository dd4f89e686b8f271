/*
 * Keeps the app culture on the UI thread along with values derived from it: right-to-left layout,
 * language code and whether the phone's culture differs. The culture name is stored in platform
 * settings under a fixed key. The constructor reloads it so the derived values are there at
 * startup, before any update.
 */
using System.Globalization;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Infrastructure.Persistence.PlatformSpecificSettings;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    public class DroidCachedCultureUIThreadService : IDroidCachedCultureUIThreadService
    {
        private readonly IPhoneCultureService _phoneCultureService;
        private readonly IPlatformSpecificSettingsStorage _platformSpecificSettingsStorage;
        private string _currentCultureName;

        public DroidCachedCultureUIThreadService(IPhoneCultureService phoneCultureService, IPlatformSpecificSettingsStorage platformSpecificSettingsStorage)
        {
            ThreadAssert.IsUI();
            _phoneCultureService = phoneCultureService;
            _platformSpecificSettingsStorage = platformSpecificSettingsStorage;
            ReadValueFromStorage();
        }

        public bool IsPhoneCultureDiffersFromAppCulture { get; private set; }

        public void UpdateCulture(string cultureName)
        {
            _currentCultureName = cultureName;
            // The name is stored before the derived values are recomputed, so it stays stored even
            // if applying it then throws.
            _platformSpecificSettingsStorage.SetString("current.culture.droid.ui.thread.cache", cultureName);
            ApplyCulture(cultureName);
        }

        public bool IsRightToLeftLayout { get; private set; }
        public string LanguageCode { get; private set; }
        public bool HasValue { get; private set; }

        private void ReadValueFromStorage()
        {
            _currentCultureName = _platformSpecificSettingsStorage.GetString("current.culture.droid.ui.thread.cache");

            // With no stored name, the derived properties keep their defaults and HasValue stays
            // false.
            if (_currentCultureName == null)
            {
                return;
            }
            ApplyCulture(_currentCultureName);
        }

        private void ApplyCulture(string currentCultureName)
        {
            // CultureInfo must accept the name, or its constructor throws; for "ar" IsRightToLeft
            // is true, for "en-US" it is false.
            IsRightToLeftLayout = new CultureInfo(currentCultureName).TextInfo.IsRightToLeft;
            LanguageCode = currentCultureName;
            IsPhoneCultureDiffersFromAppCulture = _phoneCultureService.CheckIfAppHasDifferentLanguageInUIThread(LanguageCode);
            HasValue = true;
        }
    }
}
