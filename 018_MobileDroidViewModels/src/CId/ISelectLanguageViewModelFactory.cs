/*
 * Builds the language view models for the selection dialog from a language repository and the
 * current culture service. The result and each item are annotated non-null, and the analyzer hint
 * to return a wider type is suppressed.
 */
using System.Collections.Generic;
using Common.Domain.Localization;
using Common.ViewModels.Localization;
using JetBrains.Annotations;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.ViewModels.CId
{
    public interface ISelectLanguageViewModelFactory
    {
        [NotNull, ItemNotNull]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ReturnTypeCanBeEnumerable.Global")]
        IEnumerable<LanguageViewModel> Create([NotNull] ILanguageRepository languageRepository,
            [NotNull] ICurrentCultureService currentCultureService);
    }
}
