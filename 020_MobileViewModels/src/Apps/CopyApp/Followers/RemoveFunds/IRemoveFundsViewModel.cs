/*
 * Full-screen, validated view model for removing funds. The user sets a decimal amount, while the
 * view model exposes the amount available to remove, fee strings, currency data, four tooltip
 * commands, an account selector and a busy-aware command that performs the removal. Equity text,
 * currency name and the stop-loss warning flag come through thread-safe value source view models.
 * Currency digits come through a plain value source view model. IsInitialized tells the view
 * whether the screen's data has been set up.
 */
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Common.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
	public interface IRemoveFundsViewModel : IFullScreenViewModel, IViewModelWithValidation
	{
		decimal Amount { get; set; }

		decimal AvailableToRemove { get; }
		string PerformanceFeeString { get; }
		string ManagementFeeString { get; }

		IThreadSafeValueSourceViewModel<string> FormattedEquityViewModel { get; }
		string AvailableToRemoveString { get; }
		bool IsWarningMessageVisible { get; }

		/// <summary>
		/// The nullable bool gives a third state besides shown and hidden, so bindings must handle
		/// null as well as true and false.
		/// </summary>
		IThreadSafeValueSourceViewModel<bool?> IsWarningMessageAboutDeactivatedOfStopLossVisible { get; }
		IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel { get; }

		IValueSourceViewModel<int> CurrencyDigitsViewModel { get; }
		IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

		IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
		IMobileCommand OpenManagementFeeTooltipCommand { get; }
		IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }
		IMobileCommand RemoveFundsInfoTooltipCommand { get; }

		IAsyncMobileRelayCommandWithBusy RemoveFundsCommand { get; }

		IAccountSelectorViewModel AccountSelectorViewModel { get; }

		bool IsInitialized { get; }
	}
}
