using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.Elronex
{
    /// <summary>
    /// Marker interface for the command that opens the My Elronex page.
    /// </summary>
    public interface IOpenMyElronexCommand : IMobileCommand
    {
    }
}
