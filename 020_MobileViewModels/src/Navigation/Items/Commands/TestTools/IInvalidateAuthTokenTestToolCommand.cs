/*
 * Command type known only by name; no members beyond IMobileCommand.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    public interface IInvalidateAuthTokenTestToolCommand : IMobileCommand
    {
    }
}
