/*
 * Full-screen, validated start copying screen. The user enters a decimal amount. The view model
 * exposes the selected account's asset digits, deposit currency, minimum investment and available
 * funds, plus child view models for fees, warnings, the provider title and account selection.
 * Commands cover starting the copy, showing amount info and navigating to account management. The
 * minimum investment, available funds, deposit currency and formatted funds text are nullable, so
 * the view must cope when they are unknown.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.CId.Account;
using Common.Domain.RequestsGuarding;
using Common.Domain.ValueSources;
using DataModel.CId;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;
using Mobile.ViewModels.Controls.Scroll;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
	public interface IStartCopyingViewModel : IFullScreenViewModel, IViewModelWithValidation
	{
		bool IsInitialized { get; }
		decimal Amount { get; set; }
		int AssetDigits { get; }
		decimal? MinInvestmentInAccountCurrency { get; }
		decimal? AvailableFunds { get; } 
		string? SelectedAccountDepositCurrency { get; }
		string? AvailableFundsFormatted { get; }
		IStartCopyingFeesViewModel FeesViewModel { get; }
		IStartCopyingWarningsViewModel WarningsViewModel { get; }

		IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

		IMobileCommand StartCopyingCommand { get; }
		IMobileCommand ShowAmountInfoCommand { get; }

		IAccountSelectorViewModel AccountSelectorViewModel { get; }

		INavigationCommand ManageAccountsCommand { get; }
	}
}
