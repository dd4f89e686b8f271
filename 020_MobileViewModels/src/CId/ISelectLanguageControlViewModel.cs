/*
 * Language picker view model that raises property changes, exposes the selected language and
 * culture name plus a command to show the picker dialog, and must be disposed.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.CId
{
    public interface ISelectLanguageControlViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        string SelectedLanguage { get; }
        string SelectedCultureName { get; }
        IMobileCommand ShowSelectLanguageDialogCommand { get; }
    }
}
