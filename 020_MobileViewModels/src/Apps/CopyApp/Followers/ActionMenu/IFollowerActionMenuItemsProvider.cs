/*
 * Disposable source of action menu items; its annotations state that the array and each element
 * are non-null.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu
{
    public interface IFollowerActionMenuItemsProvider : IDisposable
    {
        [NotNull, ItemNotNull]
        IActionMenuItemViewModel[] MenuItems { get; }
    }
}
