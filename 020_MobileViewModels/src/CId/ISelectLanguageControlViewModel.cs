using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// Language picker; SelectedLanguage is display text and SelectedCultureName the culture
    /// identifier.
    /// </summary>
    public interface ISelectLanguageControlViewModel : IViewModelWithRaisePropertyChanged
    {
        string SelectedLanguage { get; }
        string SelectedCultureName { get; }
        IMobileCommand ShowSelectLanguageDialogCommand { get; }
    }
}
