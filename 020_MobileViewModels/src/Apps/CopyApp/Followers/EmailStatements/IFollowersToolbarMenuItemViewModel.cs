/*
 * Gives the followers toolbar menu a distinct type, declaring no further members.
 */
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    public interface IFollowersToolbarMenuItemViewModel : IToolbarMenuViewModel
    {
    }
}
