/*
 * Root of the main page, made up of the view models for the balance line with chat, onboarding
 * ribbon, full-screen progress, menu, notification panel, bottom menu and tutorial, for the view
 * to bind to.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Main.Progress;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Tutorial;

namespace Mobile.ViewModels.Main
{
    public interface IMainPageViewModel : IViewModelWithRaisePropertyChanged
    {
        /// <summary>
        /// Uses the chat-enabled balance line variant, which extends IBalanceLineViewModel.
        /// </summary>
        IBalanceLineWithChatViewModel BalanceLineWithChatViewModel { get; }

        IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        IFullScreenProgressViewModel FullScreenProgressViewModel { get; }

        IMenuViewModel MenuViewModel { get; }

        INotificationPanelViewModel NotificationPanelViewModel { get; }

        IBottomMenuViewModel BottomMenuViewModel { get; }

        ITutorialViewModel TutorialViewModel { get; }
    }
}
