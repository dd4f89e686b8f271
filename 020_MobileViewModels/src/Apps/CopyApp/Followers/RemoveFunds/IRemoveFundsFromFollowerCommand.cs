/*
 * A navigation command type of its own for removing funds, with no extra members.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    public interface IRemoveFundsFromFollowerCommand : INavigationCommand
    {
    }
}
