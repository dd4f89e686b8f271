/*
 * Builds the sign-in screen as a full-screen fragment with no action bar, inflating cid_login_view
 * and wiring its controls to CIdLoginViewModel. CreateBindings ties the email-or-ID and password
 * fields to validated view-model properties and binds the keep-me-logged-in checkbox both ways. It
 * also routes the buttons, links and logo to view-model commands and shows or hides the social
 * sign-in controls by view-model flags. Localize fills hints and labels from LocalizedStrings, and
 * OnLayoutResume resizes the forgot-password link. The fragment keeps no state of its own.
 */
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.CId;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.CId
{
    public class CIdLoginView : BaseFullScreenFragment<CIdLoginViewModel>
    {
        protected override bool IsActionBarVisible => false;

        protected override int LayoutId => Resource.Layout.cid_login_view;

        /// <summary>
        /// Each control property runs FindViewById on every access instead of caching the control,
        /// so every use in the methods below repeats the lookup.
        /// </summary>
        private Android.Widget.TextView ProductNameTextView => FindViewById<Android.Widget.TextView>(Resource.Id.ProductNameTextView);
        private DecoratedEditTextWithCustomIcon EmailOrCTraderIdDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.EmailOrCTraderIdDecoratedEditText);
        private DecoratedEditTextWithCustomIcon PasswordDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.PasswordDecoratedEditText);
        private DrawableImageAndTextButton LoginWithGoogleButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.LoginWithGoogleButton);
        private DrawableImageAndTextButton LoginWithFacebookButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.LoginWithFacebookButton);
        private Android.Widget.ImageView LogoImageView => FindViewById<Android.Widget.ImageView>(Resource.Id.LogoImageView);
        private Android.Widget.TextView OrContinueWithTextView => FindViewById<Android.Widget.TextView>(Resource.Id.OrContinueWithTextView);
        private Android.Widget.CheckBox KeepMeLoggedInCheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.KeepMeLoggedInCheckBox);
        private HyperlinkView ForgotPasswordHyperlink => FindViewById<HyperlinkView>(Resource.Id.ForgotPasswordHyperlink);
        private Android.Widget.Button LoginButton => FindViewById<Android.Widget.Button>(Resource.Id.LoginButton);
        private HyperlinkView CreateANewAccountHyperlinkView => FindViewById<HyperlinkView>(Resource.Id.CreateANewAccountHyperlinkView);
        private SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(Resource.Id.SelectLanguageControl);
        private Android.Widget.FrameLayout SocialButtonsContainer => FindViewById<Android.Widget.FrameLayout>(Resource.Id.SocialButtonsContainer);

        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<CIdLoginViewModel>, CIdLoginViewModel> bindingSet)
        {
            // The base bindings are created first, and this screen's bindings are then added to
            // the same set.
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindTextWithValidation(EmailOrCTraderIdDecoratedEditText, model => model.EmailOrPellaro);
            
            bindingSet
                .BindTextWithValidation(PasswordDecoratedEditText, model => model.Password);
            
            // The mode is given as TwoWay, so taps on the checkbox write back to
            // IsKeepMeLoggedInSelected and changes in the view model update the checkbox.
            bindingSet
                .BindChecked(KeepMeLoggedInCheckBox, vm => vm.IsKeepMeLoggedInSelected, MvxBindingMode.TwoWay);

            bindingSet
                .BindText(ProductNameTextView, vm => vm.ProductName);

            bindingSet
                .BindClick(LoginButton, vm => vm.LoginCommand);
            
            bindingSet
                .BindClick(CreateANewAccountHyperlinkView, vm => vm.ShowHubCreateAccountViewCommand);
            
            bindingSet
                .BindClick(ForgotPasswordHyperlink, vm => vm.ForgotPasswordCommand);
            
            bindingSet
                .BindClick(LoginWithGoogleButton, vm => vm.LoginWithGoogleCommand);
            
            // Each provider button is hidden by its own flag, IsGoogleAuthEnabled or
            // IsFacebookAuthEnabled. This is separate from the shared IsSocialAuthEnabled flag
            // used further down.
            bindingSet
                .BindVisibility(LoginWithGoogleButton, vm => vm.IsGoogleAuthEnabled);
            
            bindingSet
                .BindClick(LoginWithFacebookButton, vm => vm.LoginWithFacebookCommand);
            
            bindingSet
                .BindVisibility(LoginWithFacebookButton, vm => vm.IsFacebookAuthEnabled);
            
            // The logo image is clickable and runs TroubleshootingClickCommand, although it
            // carries no label.
            bindingSet
                .BindClick(LogoImageView, vm => vm.TroubleshootingClickCommand);
            
            // The language selector gets its own view model as its data context, not this screen's
            // view model.
            bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SelectLanguageControlViewModel);

            // The container and the or-continue-with text share IsSocialAuthEnabled, so the
            // separator text is never shown without the social area, and the social area is never
            // shown without the text.
            bindingSet.BindVisibility(SocialButtonsContainer, vm => vm.IsSocialAuthEnabled);
            
            bindingSet.BindVisibility(OrContinueWithTextView, vm => vm.IsSocialAuthEnabled);

            // The target of this binding is the fragment itself, not a control, and it receives
            // the view model's CurrentCulture.
            bindingSet.BindCurrentCulture(this, vm => vm.CurrentCulture);
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();

            // This runs after base.OnLayoutResume on every layout resume, so the 14 dip size is
            // applied again each time and not only once at creation.
            ForgotPasswordHyperlink.SetTextSize(Android.Util.ComplexUnitType.Dip, 14);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            // Hints and labels are set in code rather than in the layout, so running Localize
            // again relabels the screen in the current language.
            EmailOrCTraderIdDecoratedEditText.Hint = LocalizedStrings.MobileStrings.PELLARO_EnterYourEmailOrPELLARO;
            // The create-account link names the ID product from build configuration, e.g. the
            // placeholder in PELLARO_Create_0 receives CTraderIdName.
            CreateANewAccountHyperlinkView.Text = LocalizedStrings.MobileStrings.PELLARO_Create_0.Format(((IBuildConfiguration)MobileBuildConfiguration.Instance).CTraderIdName);
            PasswordDecoratedEditText.Hint = LocalizedStrings.MobileStrings.PELLARO_EnterYourPassword;
            KeepMeLoggedInCheckBox.Text = LocalizedStrings.MobileStrings.KeepMeLoggedIn;
            LoginButton.Text = LocalizedStrings.MobileStrings.Log_In;
            OrContinueWithTextView.Text = LocalizedStrings.MobileStrings.PELLARO_OrContinueWith;
            // The provider names are fixed literals and are not translated.
            LoginWithGoogleButton.Text = "Google";
            LoginWithFacebookButton.Text = "Facebook";
            ForgotPasswordHyperlink.Text = LocalizedStrings.MobileStrings.ForgotPassword;
        }
    }
}
