/*
 * Blotter item for a follower adding funds to a copied strategy. It carries account credentials,
 * strategy name and id, the ROI list, added and total live amounts, the investment currency with
 * its digit count, the all-time TWROI rate and the follower's environment.
 */
using System.Collections.Generic;

using Common.Domain.Account;

using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyFollowerAddedFundsBlotterItem: IBlotterItem
	{
		ITraderCredentials TraderCredentials { get; }
		
		string StrategyProviderName { get; }
		
		int DepositCurrencyDigits { get; }
		
		IReadOnlyList<Roi> Rois { get; }
		
		string FollowerNickname { get; }
		
		decimal AdditionalInvestedAmount { get; }
		
		decimal TotalLiveInvestedFunds { get; }
		
		long StrategyProviderId { get; }
		
		decimal AllTimeTwroiRate { get; }
		
		string InvestmentCurrency { get; }
		
		EnvironmentType FollowerEnvironmentType { get; }
	}
}
