/*
 * Disposable provider of the array of follower details tab view models.
 */
using System;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details
{
    public interface IFollowerDetailsTabsProvider : IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }
}
