/*
 * A copy-trading follower with identity, environment, status, start time, strategy provider and an
 * optional equity stop-loss threshold, and it raises update notifications. Update takes another
 * IFollower as its source, and SetParentAccountParameters fills the nullable
 * ParentAccountParameters.
 */
using System;
using Common.Domain.Equality;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers
{
	public interface IFollower : INotifyUpdated
	{
		long Id { get; }
		string PlantId { get; }
		long TraderLogin { get; }
		string Environment { get; }
		bool IsCollateralOver { get; }
		decimal? EquityStopLossThreshold { get; }
		FollowerStatus FollowerStatus { get; }
		DateTime StartCopyingUtcDateTime { get; }
		IStrategyProvider StrategyProvider { get; }
		ParentAccountParameters? ParentAccountParameters { get; }
		bool SendOwnStatement { get; }

		void Update(IFollower follower);
		void SetParentAccountParameters(ParentAccountParameters parameters);
	}
}
