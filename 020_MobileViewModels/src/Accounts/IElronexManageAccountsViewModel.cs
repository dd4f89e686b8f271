/*
 * Joins the full-screen, navigation, analytics id, title and change-notification contracts for the
 * accounts management screen. It adds commands to open an external account area, the trading
 * accounts list, and demo or live account creation, plus two flags telling whether each creation
 * command opens a web page.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation.Items.Commands.Elronex;

namespace Mobile.ViewModels.Accounts
{
    public interface IElronexManageAccountsViewModel : IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider, INotifyPropertyChanged, ITitleProvider, IPageViewModelShownInCurrentApp, IDisposable
    {
        IOpenMyElronexCommand OpenMyElronexCommand { get; }
        INavigationCommand OpenTradingAccountsCommand { get; }
        IMobileCommand OpenDemoAccountCommand { get; }
        IMobileCommand OpenLiveAccountCommand { get; }
        bool IsCreateDemoAccountOpensWebPage { get; }
        bool IsCreateLiveAccountOpensWebPage { get; }
    }
}
