/*
 * Shows a full-screen password reset form bound to ElronexResetPasswordViewModel. The form has a
 * validated email field, a reset button that runs ResetPasswordCommand, and a prompt whose text
 * comes from the view model. Localize sets only the fixed note, the button caption and the email
 * hint.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.CId.Elronex;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.CId.Elronex
{
    public class ElronexResetPasswordView : BaseFullScreenFragment<ElronexResetPasswordViewModel>
    {
        /// <summary>
        /// IsActionBarVisible is not overridden here, so the base fragment's setting applies,
        /// whereas both login views set it to false.
        /// </summary>
        protected override int LayoutId => Resource.Layout.elronex_reset_password_view;

        private Android.Widget.TextView PleaseEnterYourEmailTextViewTextView => FindViewById<Android.Widget.TextView>(Resource.Id.PleaseEnterYourEmailTextViewTextView);
        private DecoratedEditText EmailEditText => FindViewById<DecoratedEditText>(Resource.Id.EmailEditText);
        private Android.Widget.Button ResetPasswordButton => FindViewById<Android.Widget.Button>(Resource.Id.ResetPasswordButton);
        private Android.Widget.TextView TheResetLinkWillBeSentShortlyTextView => FindViewById<Android.Widget.TextView>(Resource.Id.TheResetLinkWillBeSentShortlyTextView);

        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexResetPasswordViewModel>, ElronexResetPasswordViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The prompt text is bound to PromptText and not localized, so Localize leaves it to
            // the view model.
            bindingSet.BindText(PleaseEnterYourEmailTextViewTextView, (model) => model.PromptText);
            bindingSet.BindTextWithValidation(EmailEditText, (model) => model.Email);
            bindingSet.BindClick(ResetPasswordButton, (model) => model.ResetPasswordCommand);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            // Localize does not set a hint or text for the prompt view, only for these three
            // controls.
            TheResetLinkWillBeSentShortlyTextView.Text = LocalizedStrings.MobileStrings.ElronexResetPasswordView_TheResetLinkWillBeSentShortly;
            ResetPasswordButton.Text = LocalizedStrings.MobileStrings.ResetPassword;
            EmailEditText.Hint = LocalizedStrings.MobileStrings.Email;
        }
    }
}
