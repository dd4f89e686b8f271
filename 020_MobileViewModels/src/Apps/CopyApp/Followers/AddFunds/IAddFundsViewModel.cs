/*
 * Add-funds screen: the strategy provider title, an account selector, the currency name and
 * digits, an editable amount checked through validation, available funds as text and as a nullable
 * value, formatted equity, a warning flag, a busy-aware command that adds the funds, and a command
 * that opens the amount tooltip.
 */
using Common.ViewModels.ValueSources;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
    public interface IAddFundsViewModel :
        IFullScreenViewModel,
        INavigatableViewModel,
        IAnalyticIdProvider,
        ITitleProvider,
        IViewModelWithValidation
    {
        /// <summary>
        /// Fully qualified, because no using directive here imports the CopyApp.RoiChart namespace.
        /// </summary>
        CopyApp.RoiChart.IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        IAccountSelectorViewModel AccountSelectorViewModel { get; }
        IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel { get; }
        decimal Amount { get; set; }
        IValueSourceViewModel<int> CurrencyDigitsViewModel { get; }
        IAsyncMobileRelayCommandWithBusy AddFundsCommand { get; }
        string AvailableFundsString { get; }
        IThreadSafeValueSourceViewModel<string> FormattedEquityViewModel { get; }
        bool IsWarningMessageVisible { get; }
        decimal? AvailableFunds { get; }
        IMobileCommand OpenAmountTooltipCommand { get; }
        bool IsInitialized { get; }
    }
}
