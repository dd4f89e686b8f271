/*
 * Supplies the languages the mobile app offers: a static list built on first read, plus a test
 * language appended only when development test tools are shown.
 */
using System.Collections.Generic;
using Common.Domain.Localization;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Configuration;
using static Core.Framework.Extension.Extensions.EnumerableExtensions;

namespace Mobile.Domain.Localization
{
    [Export(InstanceKind.Single, typeof(ILanguageListProvider))]
    public class MobileLanguageListProvider : ILanguageListProvider
    {
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly ITestLanguageProvider _testLanguageProvider;

        public MobileLanguageListProvider(IShowDevelopmentFeatures showDevelopmentFeatures, ITestLanguageProvider testLanguageProvider)
        {
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _testLanguageProvider = testLanguageProvider;
        }

        /// <summary>
        /// Evaluated on each read, so toggling ShowTestTools changes the next result without
        /// rebuilding the static list.
        /// </summary>
        public IEnumerable<Language> SupportedLanguageList => MobileLanguages.Languages
            .AppendIf(_showDevelopmentFeatures.ShowTestTools, _testLanguageProvider.TestLanguage);
    }
    
    public static class MobileLanguages
    {
        /// <summary>
        /// Cached array that stays null until Languages is first read.
        /// </summary>
        private static Language[] _languages;
        
        /// <summary>
        /// Each entry pairs a short code with a full culture tag, and some tags carry a script
        /// subtag, as zh-Hans and sr-Latn-RS do. Only the ar entry passes the third argument, and
        /// it is true.
        /// </summary>
        public static IEnumerable<Language> Languages => _languages ?? (_languages = new[]
        {
            new Language("en", "en-US"),
            new Language("ru", "ru-RU"),
            new Language("pt", "pt-PT"),
            new Language("es", "es-ES"),
            new Language("fr", "fr-FR"),
            new Language("it", "it-IT"),
            new Language("el", "el-GR"),
            new Language("tr", "tr-TR"),
            new Language("de", "de-DE"),
            new Language("hu", "hu-HU"),
            new Language("pl", "pl-PL"),
            new Language("ko", "ko-KR"),
            new Language("zh", "zh-Hans"),
            new Language("ja", "ja-JP"),
            new Language("vi", "vi-VN"),
            new Language("ar", "ar-SA", true),
            new Language("cs", "cs-CZ"),
            new Language("sl", "sl-SI"),
            new Language("sk", "sk-SK"),
            new Language("sr", "sr-Latn-RS"),
            new Language("th", "th-TH"),
            new Language("id", "id-ID"),
            new Language("ms", "ms-MY")
        });
    }
}
