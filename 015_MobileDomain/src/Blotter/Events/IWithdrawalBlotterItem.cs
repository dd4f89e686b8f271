/*
 * Blotter item for a withdrawal, shaped like the deposit item: account, transaction id, amount,
 * note and balance.
 */
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events
{
	public interface IWithdrawalBlotterItem: IBlotterItem
	{
		ITraderCredentials TraderCredentials { get; }
		
		long TransactionId { get; }
		
		decimal Amount { get; }
		
		string Note { get; }
		
		decimal Balance { get; }
	}
}
