/*
 * An IMenuItemViewModelBase under a separate name, without new members.
 */
namespace Mobile.ViewModels.Navigation.Items.LeverageChangeRequest
{
    public interface ILeverageChangeRequestMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}
