/*
 * Narrows the target details view model to a blotter-specific type, adding no members.
 */
using Mobile.ViewModels.Chart.Targets.Details;

namespace Mobile.ViewModels.Blotter.Items.Target
{
    public interface IBlotterTargetDetailsViewModel : ITargetDetailsViewModel
    {
    }
}
