/*
 * Adds no members to IMobileCommand; the separate type lets this command be requested alone.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.Tutorial
{
    public interface IResetTutorialCommand : IMobileCommand
    {
    }
}
