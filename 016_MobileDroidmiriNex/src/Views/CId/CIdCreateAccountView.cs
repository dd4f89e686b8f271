/*
 * Renders the account-creation screen as a full-screen fragment with no action bar, inflated from
 * the CIdCreateAccountView layout. CreateBindings wires each control to CIdCreateAccountViewModel:
 * the email and password fields carry validation, buttons and links run commands, and several view
 * model flags show or hide controls. Localize then fills in the texts, two of them with the
 * build's CTraderIdName. Every control property below runs FindViewById on each read instead of
 * caching the view.
 */
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Common.Domain;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.CId
{
    public class CIdCreateAccountView : BaseFullScreenFragment<CIdCreateAccountViewModel>
    {
        protected override bool IsActionBarVisible => false;

        protected override int LayoutId => Resource.Layout.CIdCreateAccountView;
        
        protected override void CreateBindings([NotNull] View view, [NotNull] MvxFluentBindingDescriptionSet<BaseFragment<CIdCreateAccountViewModel>, CIdCreateAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The social area has two levels of visibility. The container and the 'or continue
            // with' text follow IsSocialAuthEnabled, while each button inside also follows its own
            // IsGoogleAuthEnabled or IsFacebookAuthEnabled flag, so a button shows only when both
            // its flag and IsSocialAuthEnabled are true. Tapping the logo runs
            // TroubleshootingClickCommand, and BindCurrentCulture ties the fragment to the view
            // model's CurrentCulture.
            bindingSet
                .BindDataContext(SelectLanguageControl, vm => vm.SelectLanguageControlViewModel)
                .BindText(ProductNameTextView, vm => vm.ProductName)
                .BindTextWithValidation(EmailOrCTraderIdDecoratedEditText, vm => vm.EmailOrCTraderId)
                .BindTextWithValidation(PasswordDecoratedEditText, vm => vm.Password)
                .BindClick(LogInHyperlink, vm => vm.ShowHubLogInViewCommand)
                .BindClick(SignUpButton, vm => vm.SignUpCommand)
                .BindClick(SignUpWithGoogleButton, vm => vm.LoginWithGoogleCommand)
                .BindVisibility(SignUpWithGoogleButton, vm => vm.IsGoogleAuthEnabled)
                .BindClick(SignUpWithFacebookButton, vm => vm.LoginWithFacebookCommand)
                .BindVisibility(SignUpWithFacebookButton, vm => vm.IsFacebookAuthEnabled)
                .BindClick(LogoImageView, vm=>vm.TroubleshootingClickCommand)
                .BindVisibility(PrivacyPolicyTextView, vm=>vm.IsPrivacyPolicyTextVisible)
                .BindVisibility(SocialButtonsContainer, vm=>vm.IsSocialAuthEnabled)
                .BindVisibility(OrContinueWithTextView, vm=>vm.IsSocialAuthEnabled)
                .BindCurrentCulture(this, vm=>vm.CurrentCulture)
                ;
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Both the sign-up button and the log-in link format the build's CTraderIdName into
            // their strings, reading it through the IBuildConfiguration interface on
            // MobileBuildConfiguration.Instance.
            SignUpButton.Text = MobileStrings.PELLARO_Create_0.Format(((IBuildConfiguration)MobileBuildConfiguration.Instance).CTraderIdName);
            EmailOrCTraderIdDecoratedEditText.Hint = MobileStrings.PELLARO_EnterYourEmail;
            LogInHyperlink.Text = MobileStrings.PELLARO_AlreadyHave_0.Format(((IBuildConfiguration)MobileBuildConfiguration.Instance).CTraderIdName);
            PasswordDecoratedEditText.Hint = MobileStrings.PELLARO_EnterYourPassword;
            OrContinueWithTextView.Text = MobileStrings.PELLARO_OrContinueWith;
            // The two social button labels are fixed literals, not taken from MobileStrings, so
            // they read the same in every language.
            SignUpWithGoogleButton.Text = "Google";
            SignUpWithFacebookButton.Text = "Facebook";
            PrivacyPolicyTextView.Text = MobileStrings.CIdCreateAccountView_YouAcknowledgeUnderstandAndAccept;
        }
            
        private TextView ProductNameTextView => FindViewById<TextView>(Resource.Id.ProductNameTextView);
        
        private DecoratedEditTextWithCustomIcon EmailOrCTraderIdDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.EmailOrCTraderIdDecoratedEditText);
        
        private DecoratedEditTextWithCustomIcon PasswordDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.PasswordDecoratedEditText);
        
        private DrawableImageAndTextButton SignUpWithGoogleButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.SignUpWithGoogleButton);

        private DrawableImageAndTextButton SignUpWithFacebookButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.SignUpWithFacebookButton);

        private ImageView LogoImageView => FindViewById<ImageView>(Resource.Id.LogoImageView);

        private TextView OrContinueWithTextView => FindViewById<TextView>(Resource.Id.OrContinueWithTextView);

        private TextView PrivacyPolicyTextView => FindViewById<TextView>(Resource.Id.PrivacyPolicyTextView);

        private Button SignUpButton => FindViewById<Button>(Resource.Id.SignUpButton);

        /// <summary>
        /// The property name differs from its layout id, LogInClickableTextView, so search for that
        /// id when editing the layout.
        /// </summary>
        private HyperlinkView LogInHyperlink => FindViewById<HyperlinkView>(Resource.Id.LogInClickableTextView);

        private SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(Resource.Id.SelectLanguageControl);

        /// <summary>
        /// This maps to SocialLoginButtonsContainer, and hiding it hides both social buttons
        /// whatever their own visibility bindings say.
        /// </summary>
        private FrameLayout SocialButtonsContainer => FindViewById<FrameLayout>(Resource.Id.SocialLoginButtonsContainer);
    }
}
