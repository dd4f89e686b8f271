/*
 * Fills a URL template with the current language and a one-time token by plain string replacement.
 */
using Core.Framework.Extension.Extensions;
using Mobile.Domain.CId.ELRONEX;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexUrlsFormatter : IElronexUrlsFormatter
    {
        private const string LanguagePlaceholder = "{lang}";
        private const string NullLanguagePlaceholder = "{lang}/";
        private const string TokenPlaceholder = "{0}";

        private readonly IElronexLanguageProvider _elronexLanguageProvider;

        public ElronexUrlsFormatter(IElronexLanguageProvider elronexLanguageProvider)
        {
            _elronexLanguageProvider = elronexLanguageProvider;
        }

        public string Format(string elronexUrlTemplate, string oneTimeToken)
        {
            string language = _elronexLanguageProvider.TryGetCurrentLanguage();
            // With no language, the placeholder is removed together with its trailing slash, so
            // base/{lang}/open becomes base/open and not base//open.
            string languagePlaceholder = string.IsNullOrEmpty(language) ? NullLanguagePlaceholder : LanguagePlaceholder;
            // Because this uses Replace and not string.Format, other braces in the template stay
            // as they are, and a null token just removes {0}.
            return elronexUrlTemplate.Replace(languagePlaceholder, language).Replace(TokenPlaceholder, oneTimeToken);
        }
    }
}
