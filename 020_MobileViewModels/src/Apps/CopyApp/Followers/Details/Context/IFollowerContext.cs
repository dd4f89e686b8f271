/*
 * Exposes the current follower and notifications for its replacement or updates.
 */
using System;
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context
{
    public interface IFollowerContext
    {
        IFollower Follower { get; }
        event Action? FollowerChanged;
        event Action? FollowerOrStrategyUpdated;
    }
}
