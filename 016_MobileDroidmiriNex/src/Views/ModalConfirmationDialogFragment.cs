/*
 * A confirmation dialog whose touch-outside cancellation keeps its default false, so tapping
 * outside does not cancel it.
 */
using Mobile.Droid.ViewModels.Dialogs;

namespace Mobile.Droid.miriNex.Views
{
	public sealed class ModalConfirmationDialogFragment: ConfirmationDialogFragmentBase<IModalConfirmationDialogFragmentViewModel>
	{
		protected override bool IsTouchOutsideCancelable { get; }
	}
}
