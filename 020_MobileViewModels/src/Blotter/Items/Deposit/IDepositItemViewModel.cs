/*
 * Blotter item for a deposit: title, account, description, numeric transaction id, balance, note
 * and environment type.
 */
using Common.Domain.Account;
using Common.Domain.Trade;

namespace Mobile.ViewModels.Blotter.Items.Deposit;

public interface IDepositItemViewModel : IBlotterItemViewModel
{
	string Title { get; }
	string Account { get; }
	string Description { get; }
	long TransactionId { get; }
	string Balance { get; }
	string Note { get; }
	EnvironmentType EnvironmentType { get; }
}
