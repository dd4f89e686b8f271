/*
 * Adds no members to IMobileCommand; its own type lets callers ask for this command alone.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    public interface IShowAllFlagsCommand : IMobileCommand
    {
    }
}
