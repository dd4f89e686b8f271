/*
 * Full-screen page for creating a demo account, shown in the current app, that exposes the demo
 * form.
 */
using Mobile.ViewModels.Main;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Login.Demo
{
    public interface ICreateDemoAccountViewModel
        : IPageViewModel, IFullScreenViewModel, IPageViewModelShownInCurrentApp
    {
        ICreateDemoAccountFormViewModel FormViewModel { get; }
    }
}
