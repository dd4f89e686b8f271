/*
 * A mobile command type of its own for starting copying, adding no members.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    public interface IStartCopyingCommand : IMobileCommand
    {
    }
}
