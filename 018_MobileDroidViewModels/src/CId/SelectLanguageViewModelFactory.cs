/*
 * Builds one LanguageViewModel per supported language, flagging the one whose name equals the
 * current culture name. ToList fixes the result at creation time, so the current culture is
 * compared once per language and later culture changes do not reorder or re-flag the list.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Localization;
using Common.ViewModels.Localization;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.ViewModels.CId
{
    public class SelectLanguageViewModelFactory : ISelectLanguageViewModelFactory
    {
        public IEnumerable<LanguageViewModel> Create(ILanguageRepository languageRepository,
            ICurrentCultureService currentCultureService)
        {
            return languageRepository.SupportedLanguageList
                .Select(language =>
                    new LanguageViewModel(language, currentCultureService.GetCurrentCultureName() == language)).ToList();
        }
    }
}
