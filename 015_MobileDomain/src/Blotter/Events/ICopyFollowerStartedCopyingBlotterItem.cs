/*
 * Blotter item for a follower starting to copy. It has the same fields as the created-copying
 * item: credentials, strategy name and id, ROIs, invested and total live amounts, currency with
 * digits, TWROI rate and environment.
 */
using System.Collections.Generic;

using Common.Domain.Account;

using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyFollowerStartedCopyingBlotterItem: IBlotterItem
	{
		ITraderCredentials TraderCredentials { get; }
		
		string InvestmentCurrency { get; }
		
		int DepositCurrencyDigits { get; }
		
		string StrategyProviderName { get; }
		
		IReadOnlyList<Roi> Rois { get; }
		
		string FollowerNickname { get; }
		
		decimal InvestmentAmount { get; }
		
		decimal TotalLiveInvestedFunds { get; }
		
		long StrategyProviderId { get; }
		
		decimal AllTimeTwroiRate { get; }
		
		EnvironmentType FollowerEnvironmentType { get; }
	}
}
