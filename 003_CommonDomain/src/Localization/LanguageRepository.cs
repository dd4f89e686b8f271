/*
 * Exposes a fixed default culture and the culture names of the provider's supported languages.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Localization
{
    [Export(InstanceKind.Single, typeof(ILanguageRepository))]
    public class LanguageRepository : ILanguageRepository
    {
        private readonly ILanguageListProvider _languageListProvider;

        public LanguageRepository(ILanguageListProvider languageListProvider)
        {
            _languageListProvider = languageListProvider;
        }

        /// <summary>
        /// A constant, not taken from the provider's list, and not checked against that list.
        /// </summary>
        public string DefaultLanguage => "en-US";

        /// <summary>
        /// Each read queries the provider again and builds a new list, so provider changes show on
        /// the next read.
        /// </summary>
        public IEnumerable<string> SupportedLanguageList => _languageListProvider.SupportedLanguageList.Select(l => l.CultureName).ToList();
    }
}
