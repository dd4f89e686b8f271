/*
 * Deposit tab contract that holds both live and demo deposit view models together with an
 * EnvironmentType. It also acts as a validating web-view container with an analytic id.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.WebView;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositTabViewModel : ITabViewModel, IAnalyticIdProvider, IViewModelWithValidation, IWebViewContainer
    {
        IDepositLiveViewModel DepositLiveViewModel { get; }
        IDepositDemoViewModel DepositDemoViewModel { get; }
        EnvironmentType EnvironmentType { get; }
    }
}
