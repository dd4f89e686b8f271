/*
 * Lists supported languages as Language objects.
 */
using System.Collections.Generic;

namespace Common.Domain.Localization
{
    public interface ILanguageListProvider
    {
        IEnumerable<Language> SupportedLanguageList { get; }
    }
}
