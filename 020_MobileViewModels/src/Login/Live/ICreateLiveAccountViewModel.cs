/*
 * Combines the page, current-app and tutorial contracts into a live-account creation page that
 * exposes its form view model.
 */
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Tutorial;

namespace Mobile.ViewModels.Login.Live
{
    public interface ICreateLiveAccountViewModel : IPageViewModel, IPageViewModelShownInCurrentApp, IViewModelWithTutorial
    {
        ICreateLiveAccountFormViewModel FormViewModel { get; }
    }
}
