/*
 * Shows a yes/no prompt dialog for an IPromptReviewViewModel. The description text is bound to the
 * view model. The Yes button runs SubmitCommand and the No button runs CancelCommand. Both button
 * captions are set from localized strings instead of bindings.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.PromptReview;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.PromptReview
{
    public sealed class PromptReviewDialogFragment : BaseDialogFragment<IPromptReviewViewModel>
    {
        protected override int LayoutId => Resource.Layout.dialog_prompt_review;

        /// <summary>
        /// Calls the base implementation first so inherited bindings are kept, then chains three
        /// bindings onto the same set, resolving each target view through the lookup properties
        /// below.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IPromptReviewViewModel>, IPromptReviewViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(DescriptionTextView, vm => vm.Description)
                .BindClick(YesButton, vm => vm.SubmitCommand)
                .BindClick(NoButton, vm => vm.CancelCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            NoButton.Text = MobileStrings.No;
            YesButton.Text = MobileStrings.Yes;
        }

        /// <summary>
        /// Each of these properties runs FindViewById on every access, so no view reference is
        /// cached in this class.
        /// </summary>
        TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.descriptionTextView);
        Button NoButton => FindViewById<Button>(Resource.Id.noButton);
        Button YesButton => FindViewById<Button>(Resource.Id.yesButton);
    }
}
