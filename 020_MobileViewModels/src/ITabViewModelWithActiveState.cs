/*
 * MvvmCross tab view model with an analytics id that is told when it becomes active or inactive.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Plugins;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels
{
    public interface ITabViewModelWithActiveState : IMvxViewModel, ITabViewModel, IAnalyticIdProvider
    {
        void OnActivated();
        void OnDeactivated();
    }
}
