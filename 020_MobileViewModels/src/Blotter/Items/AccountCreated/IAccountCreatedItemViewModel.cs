/*
 * Blotter item for a created account: title, live flag, deposit currency, leverage and account
 * type, the last three as text.
 */
using Common.Domain.Account;

namespace Mobile.ViewModels.Blotter.Items.AccountCreated;

public interface IAccountCreatedItemViewModel : IBlotterItemViewModel
{
	string Title { get; }
	bool IsLive { get; }
	string DepositCurrency { get; }
	string Leverage { get; }
	string AccountTypeString { get; }
}
