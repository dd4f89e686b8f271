/*
 * Language selection dialog with submit and cancel: a UI-thread collection of languages and a
 * nullable index of the selected language.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.ViewModels.CId
{
    public interface ISelectLanguageDialogFragmentViewModel : ISimpleDialogViewModel
    {
        [CanBeNull]
        int? SelectedLanguageIndex { get; set; }

        [NotNull]
        IUIThreadCollection<LanguageViewModel> Languages { get; }
    }
}
