/*
 * Stores the selected follower filter flags and signals when they change.
 */
using System;

namespace Mobile.Domain.Copy.Followers.Filter
{
	public interface IFollowersFilterStorage
	{
		FollowersFilterType FilterTypes { get; set; }
		event Action Changed;
	}
}
