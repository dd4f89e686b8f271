/*
 * Android main page contract that extends the shared one. It adds navigation progress, action
 * button and action bar view models, the test tools performance and memory monitors, and a scroll
 * lock flag, and it can raise property changed.
 */
using Common.ViewModels.Threading;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.Droid.ViewModels.Main
{
    public interface IDroidMainPageViewModel : IMainPageViewModel, IViewModelWithRaisePropertyChanged
    {
        INavigationProgressViewModel NavigationProgressViewModel { get; }
        IActionButtonViewModel ActionButtonViewModel { get; }
        IActionBarViewModel ActionBarViewModel { get; }
        TestTools.Performance.IPerformanceMonitorViewModel PerformanceMonitorViewModel { get; }
        IMemoryMonitorViewModel MemoryMonitorViewModel { get; }
        bool IsScrollLocked { get; }
    }
}
