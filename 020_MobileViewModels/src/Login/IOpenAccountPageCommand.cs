/*
 * An IMobileCommand under its own name, adding no members.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Login
{
    public interface IOpenAccountPageCommand : IMobileCommand
    {
    }
}
