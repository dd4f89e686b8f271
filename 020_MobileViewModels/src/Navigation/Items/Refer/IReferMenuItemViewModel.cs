/*
 * An IMenuItemViewModelBase known only by this type name.
 */
namespace Mobile.ViewModels.Navigation.Items.Refer
{
    public interface IReferMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}
