/*
 * The lifecycle states of a follower, including NotFollowing.
 */
namespace Mobile.Domain.Copy.Followers
{
	public enum FollowerStatus
	{
		Started,
		Stopping,
		Stopped,
		Error,
		Deleted,
		Dormant,
		Paused,
		Pending,
		NotFollowing
	}
}
