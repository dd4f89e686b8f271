/*
 * An IAsyncMobileCommand under its own name, adding no members.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Navigation.Items.Commands
{
    public interface ILogoutCommand : IAsyncMobileCommand
    {
    }
}
