/*
 * Keeps the app's culture name in platform settings under "current.culture" and applies it to the
 * string resource classes. The name is read lazily into a field and falls back to en-US.
 * ApplyCulture and ChangeCurrentCultureNameWithoutApplying both store the name and raise
 * CurrentCultureChanged, but only ApplyCulture also switches the resources; the other leaves that
 * to a later ApplyCurrentCulture.
 */
using System;
using System.Globalization;
using Core.Container.Attributes;
using Mobile.Infrastructure.Persistence.PlatformSpecificSettings;
using Mobile.LocalizedStrings;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings.Symbols;
using Common.ViewModels.Localization;

namespace Mobile.Infrastructure.Localization
{
    [Export(InstanceKind.Single, typeof(ICurrentCultureService))]
    public class CurrentCultureService : ICurrentCultureService
    {
        public const string DefaultCulture = "en-US";

        /// <summary>
        /// Held as Lazy so the settings storage is resolved only when a name is first read or
        /// written.
        /// </summary>
        private readonly Lazy<IPlatformSpecificSettingsStorage> _platformSpecificSettingsStorage;
        private string _currentCulture;

        public CurrentCultureService(Lazy<IPlatformSpecificSettingsStorage> platformSpecificSettingsStorage)
        {
            _platformSpecificSettingsStorage = platformSpecificSettingsStorage;
        }

        public void ApplyCulture(string cultureName)
        {
            // Applying comes first, so a name that CultureInfo rejects throws before anything is
            // stored or announced.
            Apply(cultureName);
            ChangeCurrentCultureName(cultureName);
        }

        public void ApplyCurrentCulture()
        {
            Apply(GetCachedCurrentCultureName());
        }

        public event Action CurrentCultureChanged;

        public void ChangeCurrentCultureNameWithoutApplying(string value)
        {
            ChangeCurrentCultureName(value);
        }

        /// <summary>
        /// Reads storage directly, so this is false while nothing is stored, even though
        /// GetCurrentCultureName then returns en-US.
        /// </summary>
        public bool WasValueSet => GetCultureName() != null;
        
        public string GetCurrentCultureName()
        {
            return GetCachedCurrentCultureName();
        }

        private void ChangeCurrentCultureName(string value)
        {
            _currentCulture = value;
            _platformSpecificSettingsStorage.Value.SetString("current.culture", value);
            CurrentCultureChanged.Raise();
        }

        private string GetCachedCurrentCultureName()
        {
            if (_currentCulture == null)
                _currentCulture = GetCultureName();

            // The en-US fallback is not cached, so storage is read again on each call until a name
            // is stored.
            return _currentCulture ?? DefaultCulture;
        }

        private static void Apply(string cultureName)
        {
            var cultureInfo = new CultureInfo(cultureName);
            MobileStrings.Culture = cultureInfo;
            MobileNotificationStrings.Culture = cultureInfo;
            SymbolsTranslations.Culture = cultureInfo;
        }

        private string GetCultureName()
        {
            return _platformSpecificSettingsStorage.Value.GetString("current.culture");
        }
    }
}
