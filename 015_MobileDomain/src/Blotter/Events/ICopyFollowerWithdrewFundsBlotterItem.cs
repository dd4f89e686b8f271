/*
 * Blotter item for a follower withdrawing funds. It carries credentials, strategy name and id, the
 * ROI list, the withdrawn and total live amounts, the investment currency with its digit count,
 * the all-time TWROI rate and the follower environment.
 */
using System.Collections.Generic;

using Common.Domain.Account;

using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyFollowerWithdrewFundsBlotterItem: IBlotterItem
	{
		ITraderCredentials TraderCredentials { get; }
		
		string StrategyProviderName { get; }
		
		IReadOnlyList<Roi> Rois { get; }
		
		string FollowerNickname { get; }
		
		decimal WithdrawnAmount { get; }
		
		decimal TotalLiveInvestedFunds { get; }
		
		long StrategyProviderId { get; }
		
		decimal AllTimeTwroiRate { get; }
		
		string InvestmentCurrency { get; }
		
		int DepositCurrencyDigits { get; }
		
		EnvironmentType FollowerEnvironmentType { get; }
	}
}
