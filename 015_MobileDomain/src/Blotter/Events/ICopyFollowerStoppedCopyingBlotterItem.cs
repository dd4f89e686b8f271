/*
 * Blotter item for a follower stopping copying. Unlike the other follower items, it has no amount
 * of its own and no currency or digit count, only the total live funds, ROIs and strategy data.
 */
using System.Collections.Generic;

using Common.Domain.Account;

using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyFollowerStoppedCopyingBlotterItem: IBlotterItem
	{
		ITraderCredentials TraderCredentials { get; }
		
		string StrategyProviderName { get; }
		
		IReadOnlyList<Roi> Rois { get; }
		
		string FollowerNickname { get; }
		
		decimal TotalLiveInvestedFunds { get; }
		
		long StrategyProviderId { get; }
		
		decimal AllTimeTwroiRate { get; }
		
		EnvironmentType FollowerEnvironmentType { get; }
	}
}
