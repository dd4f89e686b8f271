/*
 * Transactions tab: rows live in a UI-thread collection beside a loading status, and the deposit
 * and withdrawal labels are settable strings.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions;

public interface ITransactionsTabViewModel : ITabViewModel
{
	UIThreadCollection<ITransactionViewModel> Items { get; }
	ILoadingStatusViewModel LoadingStatusViewModel { get; }
	string DepositText { get; set; }
	string WithdrawalText { get; set; }
}
