/*
 * Builds the equity stop-loss deactivation value source from two inputs: a provider of the
 * follower and a value source for the decimal amount being removed.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
	public interface IEquityStopLossDeactivationRequiredValueSourceFactory
	{
		IEquityStopLossDeactivationRequiredValueSource Create(
			IRepositoryItemProvider<IFollower> followerProvider,
			IValueSource<decimal> amountValueSource);
	}
}
