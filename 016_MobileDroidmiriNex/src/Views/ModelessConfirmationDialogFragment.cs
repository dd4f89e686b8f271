/*
 * A confirmation dialog that can be cancelled by touching outside it. It adds one binding that
 * routes the fragment's TouchedOutside target to the view model's command.
 */
using Android.Views;
using Mobile.Droid.ViewModels.Dialogs;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views
{
	public sealed class ModelessConfirmationDialogFragment: ConfirmationDialogFragmentBase<IModelessConfirmationDialogFragmentViewModel>
	{
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IModelessConfirmationDialogFragmentViewModel>, IModelessConfirmationDialogFragmentViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The target is named by string through nameof, so renaming TouchedOutside still keeps
			// the binding's target in step.
			bindingSet
				.Bind(this)
				.For(nameof(TouchedOutside))
				.To((IModelessConfirmationDialogFragmentViewModel vm) => vm.TouchedOutsideCommand);
		}

		protected override bool IsTouchOutsideCancelable { get; } = true;
	}
}
