/*
 * Gives the stop-copying action menu entry its own type, adding no members.
 */
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    public interface IStopCopyingMenuItemViewModel : IActionMenuItemViewModel
    {
    }
}
