/*
 * Disposable provider of the copy feature's tab view models.
 */
using System;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp
{
    public interface ICopyAppTabsProvider : IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }
}
