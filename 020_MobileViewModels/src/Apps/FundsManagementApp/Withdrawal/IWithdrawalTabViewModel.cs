/*
 * Withdrawal tab contract that holds live and demo withdrawal view models and an EnvironmentType.
 * It inherits validation, the web-view container and the analytic id, and so has the same shape as
 * the deposit tab.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.WebView;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalTabViewModel : ITabViewModel, IAnalyticIdProvider, IViewModelWithValidation, IWebViewContainer
    {
        IWithdrawalLiveViewModel WithdrawalLiveViewModel { get; }
        IWithdrawalDemoViewModel WithdrawalDemoViewModel { get; }
        EnvironmentType EnvironmentType { get; }
    }
}
