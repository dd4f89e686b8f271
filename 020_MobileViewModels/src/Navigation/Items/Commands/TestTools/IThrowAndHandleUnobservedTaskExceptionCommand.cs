/*
 * Marker interface under which the unobserved task exception test command is exported and
 * injected.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    public interface IThrowAndHandleUnobservedTaskExceptionCommand : IMobileCommand
    {
    }
}
