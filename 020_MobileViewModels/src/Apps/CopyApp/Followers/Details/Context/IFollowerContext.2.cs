/*
 * Disposable holder of one follower; it raises separate events when the follower changes and when
 * the follower or its strategy is updated.
 */
using System;
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context
{
    public interface IFollowerContext : IDisposable
    {
        IFollower Follower { get; }
        event Action FollowerChanged;
        event Action FollowerOrStrategyUpdated;
    }
}
