/*
 * Followers tab with a title and a badge, exposing an expandable collection keyed by brokers and a
 * loading flag.
 */
using System;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    public interface IFollowersTabViewModel : ITabViewModel, ITitleAndBadgeProvider, IDisposable
    {
        IExpandableCollectionAdapter BrokersExpandableCollection { get; }
        bool IsLoading { get; }
    }
}
