/*
 * Blotter item for a newly created trading account, with its login, live flag, deposit currency,
 * leverage and account type.
 */
using Common.Domain.Account;

using Mobile.Domain.Account.Events;

namespace Mobile.Domain.Blotter.Events
{
	public interface IAccountCreatedItem: IBlotterItem
	{
		long TraderLogin { get; }
		
		bool Live { get; }
		
		string DepositCurrency { get; }
		
		decimal Leverage { get; }
		
		AccountType TraderAccountType { get; }
	}
}
