/*
 * Dialog that collects an email address for a password reset and binds it two-way to
 * ForgotPasswordDialogFragmentViewModel, together with a description, a close action and a reset
 * action. The dialog is cancelled either with the close button or, since IsTouchOutsideCancelable
 * is true, by a touch outside; both run CancelCommand. CreateView attaches a handler to system UI
 * visibility changes. Once the view model reports InputTextFocused, the handler focuses the email
 * field, asks the input method manager to show the keyboard and unsubscribes itself.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using MvvmCross.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.CId;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Account
{
    public sealed class ForgotPasswordDialogFragment : BaseDialogFragment<ForgotPasswordDialogFragmentViewModel>
    {
        /// <summary>
        /// The platform recreates fragments through this public parameterless constructor.
        /// </summary>
        [UsedImplicitly]
        public ForgotPasswordDialogFragment()
        {
        }

        protected override bool IsTouchOutsideCancelable { get; } = true;
        protected override int LayoutId => Resource.Layout.forget_password_content;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseDialogFragment<ForgotPasswordDialogFragmentViewModel>, ForgotPasswordDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // TwoWay lets typed text reach vm.Email and lets changes to vm.Email refill the field.
            bindingSet.BindText(NameEditTextView, vm => vm.Email, null, null, MvxBindingMode.TwoWay)
                .BindText(DescriptionTextView, vm => vm.Description)
                .BindClick(CloseButton, vm => vm.CancelCommand)
                .BindClick(ResetPasswordButton, vm => vm.SubmitCommand).BindEnabilityFromCommandExecutability(ResetPasswordButton, vm => vm.SubmitCommand)
                
                .Bind(this).For("TouchedOutside").To(vm=>vm.CancelCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            HeaderTextView.Text = MobileStrings.ForgotPassword;
            NameEditTextView.Hint = MobileStrings.Email;
            CloseButton.Text = MobileStrings.Close;
            ResetPasswordButton.Text = MobileStrings.ResetPassword;
        }

        protected override View CreateView(LayoutInflater inflater, ViewGroup container)
        {
            var view = base.CreateView(inflater, container);
            // base.CreateView may return null, and the focus handler is attached only when a view
            // exists.
            if (view != null)
            {
                view.SystemUiVisibilityChange += CaptureFocus;
            }

            return view;

            // A local function, so it captures view and can remove itself from the same event.
            void CaptureFocus(object sender, View.SystemUiVisibilityChangeEventArgs e)
            {
                // While InputTextFocused is not true, or there is no DataContext, the handler
                // stays subscribed and tries again on the next visibility change.
                if (DataContext?.InputTextFocused != true)
                {
                    return;
                }

                // Unsubscribing before focusing makes the focus and keyboard step run at most once
                // per created view.
                view.SystemUiVisibilityChange -= CaptureFocus;

                // Focus goes to the inner EditText of the DecoratedEditText wrapper; the keyboard
                // request is an implicit show through the system input method service.
                NameEditTextView.EditText.RequestFocus();

                (NameEditTextView.EditText.Context?.GetSystemService(Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager)?.ShowSoftInput(NameEditTextView.EditText, Android.Views.InputMethods.ShowFlags.Implicit);

            }
        }

        /// <summary>
        /// These accessors query the dialog's view by id on each use.
        /// </summary>
        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.forget_password_header);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.forget_password_body);
        private DecoratedEditText NameEditTextView => FindViewById<DecoratedEditText>(Resource.Id.forget_password_name);
        private Button CloseButton => FindViewById<Button>(Resource.Id.forget_password_close);
        private Button ResetPasswordButton => FindViewById<Button>(Resource.Id.forget_password_reset);
    }
}
