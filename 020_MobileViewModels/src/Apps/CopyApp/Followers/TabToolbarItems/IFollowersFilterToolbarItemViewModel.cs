/*
 * Gives the followers filter toolbar item a distinct type, declaring no further members.
 */
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems
{
    public interface IFollowersFilterToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
