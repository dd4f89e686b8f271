/*
 * Blotter item for commissions a follower paid to a strategy. It carries management and
 * performance fees, the paid total, the balance, the currency and the ids, with the transaction
 * ids held in one string.
 */
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyPaidCommissionsBlotterItem: IBlotterItem
	{
		ITraderCredentials SubAccountTraderCredentials { get; }
		
		decimal CurrentBalance { get; }
		
		decimal ManagementFee { get; }

		decimal PerformanceFee { get; }

		decimal PaidAmount { get; }

		string TransactionIds { get; }

		string StrategyProviderName { get; }

		string Currency { get; }

		long StrategyProviderId { get; }

		long FollowerId { get; }
	}
}
