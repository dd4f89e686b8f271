/*
 * Maps neutral system language codes to the codes used in the broker's URLs. Most of the 16
 * entries map to themselves, but sah maps to ru, en to uk and vi to vn; lookups go through
 * GetItemOrDefault.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Common.Domain.CId;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexLanguageTranslator : IElronexLanguageTranslator
    {
        private readonly Dictionary<string, string> _languagesMap = new Dictionary<string, string>()
        {
            {"pl", "pl"},
            {"de", "de"},
            {"it", "it"},
            {"fr", "fr"},
            {"ru", "ru"},
            {"sah", "ru"},
            {"es", "es"},
            {"zh", "zh"},
            {"ms", "ms"},
            {"ar", "ar"},
            {"id", "id"},
            {"th", "th"},
            {"ko", "ko"},
            {"tr", "tr"},
            {"en", "uk"},
            {"vi", "vn"}
        };

        /// <summary>
        /// The dictionary uses the default ordinal comparer, so lookups are case-sensitive and DE
        /// does not match de.
        /// </summary>
        public string TryTranslate(string systemLanguage)
        {
            return _languagesMap.GetItemOrDefault(systemLanguage);
        }
    }
}
