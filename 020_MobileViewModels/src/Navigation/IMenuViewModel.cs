/*
 * Menu state: UI-thread menu items, a settable visibility flag, the header and balance line view
 * models, and an Initialize call. It is disposable and raises property-change notifications.
 */
using System;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.Navigation.Items;
namespace Mobile.ViewModels.Navigation
{
    public interface IMenuViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IUIThreadCollection<IMenuItemViewModelBase> MenuItems { get; }

        bool IsVisible { get; set; }

        INavigationHeaderViewModel NavigationHeaderViewModel { get; }

        IBalanceLineViewModel BalanceLineViewModel { get; }

        void Initialize();
    }
}
