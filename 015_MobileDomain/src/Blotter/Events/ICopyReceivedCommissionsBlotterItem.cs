/*
 * Blotter item for commissions a strategy received, split into management, performance and volume
 * fees. It also carries the received amount, the balance, the currency and a single transaction
 * id.
 */
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyReceivedCommissionsBlotterItem : IBlotterItem
	{
		ITraderCredentials SubAccountTraderCredentials { get; }

		decimal CurrentBalance { get; }

		decimal ManagementFee { get; }

		decimal PerformanceFee { get; }

		decimal VolumeFee { get; }

		decimal ReceivedAmount { get; }

		string TransactionId { get; }

		string StrategyProviderName { get; }

		long StrategyProviderId { get; }

		string Currency { get; }
	}
}
