/*
 * Gives the broker site's language code for the device's current culture. The culture name is cut
 * at its first hyphen to a neutral name, which IElronexLanguageTranslator then maps; for example,
 * de-DE becomes de. When no mapping exists the result can be null or empty, and
 * ElronexUrlsFormatter handles that case.
 */
using System.Linq;
using Core.Framework.Extension.Threading.Asserts;
using Common.ViewModels.Localization;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexLanguageProvider : IElronexLanguageProvider
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IElronexLanguageTranslator _languageTranslator;

        public ElronexLanguageProvider(ICurrentCultureService currentCultureService, IElronexLanguageTranslator languageTranslator)
        {
            // Construction must happen on the main thread.
            ThreadAssert.IsMain();
            _currentCultureService = currentCultureService;
            _languageTranslator = languageTranslator;
        }

        public string TryGetCurrentLanguage()
        {
            var currentCulture = _currentCultureService.GetCurrentCultureName();
            // Split always returns at least one element, so a name without a hyphen, such as en,
            // comes through whole.
            string neutralCultureName = currentCulture.Split('-').FirstOrDefault();
            return _languageTranslator.TryTranslate(neutralCultureName);
        }
    }
}
