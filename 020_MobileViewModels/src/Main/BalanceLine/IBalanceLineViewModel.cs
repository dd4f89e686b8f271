/*
 * Brings together the five balance line page view models with commands to page forward and back
 * and to switch visibility. It also exposes the current state, tab count and selected tab index
 * for the view to bind to.
 */
using System;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Commands;
namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface IBalanceLineViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IBalancePageViewModel BalancePageViewModel { get; }

        IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }
        
        IFreeMarginPageViewModel FreeMarginPageViewModel { get; }

        ITradingSessionsPageViewModel TradingSessionsPageViewModel { get; }

        IBonusesPageViewModel BonusesPageViewModel { get; }

        IMobileCommand SwitchToNextPageCommand { get; }
        
        IMobileCommand SwitchToPreviousPageCommand { get; }
        
        /// <summary>
        /// Visibility is exposed twice, in general and on the main menu, so hosts can query each
        /// one separately.
        /// </summary>
        bool IsVisible { get; }

        bool IsVisibleOnMainMenu { get; }

        BalanceLineState State { get; }
        
        int TabsCount { get; }
        
        int SelectedTabIndex { get; }
        
        IMobileCommand SwitchVisibilityCommand { get; }
    }
}
