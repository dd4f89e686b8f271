/*
 * A mobile command type of its own for restarting copying, adding no members.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying
{
    public interface IRestartCopyingCommand : IMobileCommand
    {
    }
}
