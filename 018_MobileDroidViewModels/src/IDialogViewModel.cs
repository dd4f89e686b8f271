using Mobile.ViewModels;

namespace Mobile.Droid.ViewModels
{
    /// <summary>
    /// A view model shown as a dialog fragment over the screen below it.
    /// </summary>
    public interface IDialogViewModel : INavigatableViewModel, Mobile.ViewModels.Analytic.IAnalyticIdProvider
    {
    }
}
