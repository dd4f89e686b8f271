/*
 * Bottom menu state: the selected app kind, visibility and a thread-safe unread chat message
 * count, released through Dispose.
 */
using System;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps
{
    public interface IBottomMenuViewModel : IDisposable
    {
        AppKind SelectedBottomMenuItem { get; }
        bool IsVisible { get; }
        IThreadSafeValueSourceViewModel<int> ChatWithBrokerUnreadMessageCountViewModel { get; }
    }
}
