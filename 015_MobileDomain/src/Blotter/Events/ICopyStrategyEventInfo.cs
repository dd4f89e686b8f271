/*
 * Shared details for strategy events: ROI list, TWROI rate, provider name and id, deposit currency
 * and credentials. The minimum investment and the management, performance and volume fees are
 * nullable and hold no value when not set.
 */
using System.Collections.Generic;

using Common.Domain.Account;

using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyStrategyEventInfo
	{
		IReadOnlyList<Roi> Rois { get; }

		decimal AllTimeTwroiRate { get; }

		string StrategyProviderName { get; }

		long StrategyProviderId { get; }

		string DepositCurrency { get; }

		decimal? MinInvestment { get; }

		decimal? ManagementFeeInPercent { get; }

		decimal? PerformanceFeeInPercent { get; }

		decimal? VolumeFee { get; }

		ITraderCredentials TraderCredentials { get; }
	}
}
