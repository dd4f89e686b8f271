/*
 * Creates a formatted equity value source for one follower.
 */
namespace Mobile.Domain.Copy.Followers.Equity
{
	public interface IFollowerFormattedEquityValueSourceFactory
	{
		IFollowerFormattedEquityValueSource Create(IFollower follower);
	}
}
