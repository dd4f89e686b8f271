/*
 * Marker interface under which the quick deposit command is exported and resolved.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.Elronex
{
    public interface IOpenQuickDepositCommand : IMobileCommand
    {
    }
}
