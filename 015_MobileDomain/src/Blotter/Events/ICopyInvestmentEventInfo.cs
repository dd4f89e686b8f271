/*
 * Shared details for following events: sub-account credentials, strategy name, ROI list, deposit
 * currency with an optional digit count, the all-time TWROI rate, an amount and the follower id.
 */
using System.Collections.Generic;

using Common.Domain.Account;

using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyInvestmentEventInfo
	{
		ITraderCredentials SubAccountTraderCredentials { get; }
		
		string StrategyProviderName { get; }
		
		IReadOnlyList<Roi> Rois { get; }

		string DepositCurrency { get; }

		int? DepositCurrencyDigits { get; }
		
		decimal AllTimeTwroiRate { get; }

		decimal Amount { get; }

		long FollowerId { get; }
	}
}
