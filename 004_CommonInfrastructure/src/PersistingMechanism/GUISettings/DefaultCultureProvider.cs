/*
 * Chooses the culture name the GUI starts with. It tries an OS-language match when automatic
 * detection is on, then the saved culture if it is supported, and finally the language
 * repository's default.
 */
using System.Linq;
using Common.Domain.GuiSettings;
using Common.Domain.Localization;
using Common.Infrastructure.Configuration;
using Core.Container.Attributes;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.PersistingMechanism.GUISettings
{
    [Export(InstanceKind.Single, typeof(IDefaultCultureProvider))]
    public class DefaultCultureProvider : IDefaultCultureProvider
    {
        private readonly IDetectOSLanguageService _detectOsLanguageService;
        private readonly ICachedGuiSettings<LanguageSettingsSection> _languageCachedSettings;
        private readonly ILanguageRepository _languageRepository;

        public DefaultCultureProvider(IDetectOSLanguageService detectOsLanguageService, ILanguageRepository languageRepository,
            ICachedGuiSettings<LanguageSettingsSection> languageCachedSettings)
        {
            _detectOsLanguageService = detectOsLanguageService;
            _languageRepository = languageRepository;
            _languageCachedSettings = languageCachedSettings;
        }

        public string GetDefaultCulture()
        {
            // Falls back to the default only when neither detection nor the saved setting produced
            // a supported culture.
            return GetCultureName() ?? _languageRepository.DefaultLanguage;
        }

        protected virtual string GetCultureName()
        {
            string cultureName = null;
            // Matches by substring against the supported list, in list order. An OS language of
            // "de" picks the first entry containing "de", such as "de-DE".
            if (_languageCachedSettings.Section.AutomaticallyDetectCulture)
            {
                var languageName = _detectOsLanguageService.Get2LettersISOLanguageName();
                cultureName = _languageRepository.SupportedLanguageList.FirstOrDefault(c => c.Contains(languageName));
            }
            // Also reached when detection finds nothing, so the saved culture is the second
            // choice, not just the choice when detection is off.
            if (string.IsNullOrEmpty(cultureName))
            {
                cultureName = GetCultureNameFromLanguageList(_languageCachedSettings.Section.CultureName);
            }
            
            return cultureName;
        }

        private string GetCultureNameFromLanguageList(string culture)
        {
            // Exact, case-sensitive match, so an unsupported saved culture yields null.
            return _languageRepository.SupportedLanguageList.FirstOrDefault(c => c == culture);
        }
    }
}
