/*
 * Supported languages as strings, plus a default language.
 */
using System.Collections.Generic;

namespace Common.Domain.Localization
{
    public interface ILanguageRepository
    {
        IEnumerable<string> SupportedLanguageList { get; }

		string DefaultLanguage { get; }
    }
}
