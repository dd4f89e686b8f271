/*
 * Levels of copy requests that are permitted, from none to all.
 */
namespace Mobile.Domain.Copy
{
	public enum AvailableStatus
	{
		RequestsDisabled,
		FilteredStrategiesRequestsAllowed,
		FollowersRequestsAllowed,
		AllRequestsAllowed
	}
}
