/*
 * An IMobileCommand under a separate name, with no extra members.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    public interface ICollectGarbageCommand : IMobileCommand
    {
    }
}
