/*
 * A navigation command type of its own for stopping copying, with no extra members.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying
{
    public interface IStopCopyingCommand : INavigationCommand
    {
    }
}
