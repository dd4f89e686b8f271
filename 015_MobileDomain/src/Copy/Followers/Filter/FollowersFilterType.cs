/*
 * Bit flags selecting groups of followers; All combines the three flags 1, 2 and 4 into the value
 * 7.
 */
namespace Mobile.Domain.Copy.Followers.Filter
{
	[System.Flags]
	public enum FollowersFilterType
	{
		None = 0,
		Active = 1 << 0,
		StoppedByMe = 1 << 1,
		RemovedByProvider = 1 << 2,
		All = Active | StoppedByMe | RemovedByProvider,
	}
}
