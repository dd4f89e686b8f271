using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.Dialogs
{
    /// <summary>
    /// Variant that stays open until one of its buttons is pressed.
    /// </summary>
    public interface IModalConfirmationDialogFragmentViewModel : IConfirmationDialogFragmentViewModelBase, IModal
    {
    }
}
