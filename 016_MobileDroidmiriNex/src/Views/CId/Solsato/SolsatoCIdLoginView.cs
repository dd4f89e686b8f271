/*
 * A login form view that binds an email-or-ID field, a password field, a keep-me-logged-in
 * checkbox and several buttons to a login view model, then fills their texts from localized
 * strings. Each control property looks its view up by resource id on every read, so the class
 * keeps no references of its own. Google and Facebook login each come as two button types, a plain
 * button and a drawable image-and-text button. Both CreateBindings and Localize treat each of the
 * four as optional and bind or label whichever are present. CreateBindings ends by binding the
 * view's current culture to the view model.
 */
using JetBrains.Annotations;
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.CId.Solsato;
using Google.Android.Material.TextField;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
    /// <summary>
    /// Register gives the class a fixed Java name, so layout XML can declare this view under that
    /// name.
    /// </summary>
    [Android.Runtime.Register("ctrader.SolsatoCIdLoginView")]
    public class SolsatoCIdLoginView : BindableView<SolsatoCIdLoginView, ISolsatoCIdLoginViewModel>
    {
        /// <summary>
        /// FindViewById runs on each access, so these properties return null, not a stale view,
        /// when the id is missing from the inflated layout.
        /// </summary>
        private DecoratedEditTextWithCustomIcon EmailOrCTraderIdDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.Login_CIdDecoratedEditTextWithCustomIcon);

        private DecoratedEditTextWithCustomIcon PasswordDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.Login_PasswordDecoratedEditText);

        /// <summary>
        /// Each social login has two button properties of different types for different layout
        /// variants; a layout may hold either one, and the null checks below rely on the absent one
        /// returning null.
        /// </summary>
        private Android.Widget.Button LoginWithFacebookButtonOn21Api => FindViewById<Android.Widget.Button>(Resource.Id.Login_LoginWithFacebook_BubbleButton);

        private Android.Widget.Button LoginWithGoogleButtonOn21Api => FindViewById<Android.Widget.Button>(Resource.Id.Login_LoginWithGoogle_BubbleButton);

        private DrawableImageAndTextButton LoginWithFacebookButtonOn19Api => FindViewById<DrawableImageAndTextButton>(Resource.Id.Login_LoginWithFacebook_DrawableImageAndTextButton);

        private DrawableImageAndTextButton LoginWithGoogleButtonOn19Api => FindViewById<DrawableImageAndTextButton>(Resource.Id.Login_LoginWithGoogle_DrawableImageAndTextButton);

        private Android.Widget.TextView OrContinueWithTextView => FindViewById<Android.Widget.TextView>(Resource.Id.login_OrContinueWithWithTextView);

        private HyperlinkView ForgotPasswordHyperlink => FindViewById<HyperlinkView>(Resource.Id.Login_ForgotPasswordHyperlink);

        private Android.Widget.CheckBox KeepMeLoggedInCheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.Login_KeepMeLoggedInCheckBox);

        private Android.Widget.Button LoginButton => FindViewById<Android.Widget.Button>(Resource.Id.Login_Button);

        private HyperlinkView CreateANewAccountHyperlinkView => FindViewById<HyperlinkView>(Resource.Id.Login_CreateANewAccountHyperlinkView);

        public SolsatoCIdLoginView([NotNull] Context context) : base(context)
        {
        }

        /// <summary>
        /// This is the constructor Android calls when the view is inflated from XML with
        /// attributes.
        /// </summary>
        public SolsatoCIdLoginView([NotNull] Context context, [CanBeNull] IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Resource id of the layout whose controls the FindViewById lookups below expect to find.
        /// </summary>
        protected override int LayoutId => Resource.Layout.CId_SolsatoCIdLoginView;

        /// <summary>
        /// Only the four social buttons are checked for null; the other controls are taken to
        /// always be in CId_SolsatoCIdLoginView, and removing one from the layout makes this
        /// method fail.
        /// </summary>
        protected override void CreateBindings([NotNull] global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SolsatoCIdLoginView, ISolsatoCIdLoginViewModel> bindingSet)
        {
            // The base bindings are set up before this view adds its own.
            base.CreateBindings(bindingSet);
            // Both text fields use the validation-aware text binding, while the checkbox uses a
            // plain checked binding.
            bindingSet.BindTextWithValidation(EmailOrCTraderIdDecoratedEditText, model => model.EmailOrPellaro);
            bindingSet.BindTextWithValidation(PasswordDecoratedEditText, model => model.Password);
            bindingSet.BindChecked(KeepMeLoggedInCheckBox, model => model.IsKeepMeLoggedInSelected);
            bindingSet.BindClick(LoginButton, vm => vm.LoginCommand);
            bindingSet.BindClick(CreateANewAccountHyperlinkView, vm => vm.ShowHubCreateAccountViewCommand);

            // Both Google button variants are bound to the same command, so a tap on either one
            // starts the same Google login; the same holds for Facebook below.
            if (LoginWithGoogleButtonOn21Api != null)
            {
                bindingSet.BindClick(LoginWithGoogleButtonOn21Api, vm => vm.LoginWithGoogleCommand);
            }

            if (LoginWithGoogleButtonOn19Api != null)
            {
                bindingSet.BindClick(LoginWithGoogleButtonOn19Api, vm => vm.LoginWithGoogleCommand);
            }

            if (LoginWithFacebookButtonOn21Api != null)
            {
                bindingSet.BindClick(LoginWithFacebookButtonOn21Api, vm => vm.LoginWithFacebookCommand);
            }

            if (LoginWithFacebookButtonOn19Api != null)
            {
                bindingSet.BindClick(LoginWithFacebookButtonOn19Api, vm => vm.LoginWithFacebookCommand);
            }

            bindingSet.BindClick(ForgotPasswordHyperlink, vm => vm.ForgotPasswordCommand);
            // Ties this view's culture to the view model's CurrentCulture.
            bindingSet.BindCurrentCulture(this, vm => vm.CurrentCulture);
        }

        protected override void Localize()
        {
            base.Localize();
            // Hints and labels come from MobileStrings, so they follow the current culture.
            EmailOrCTraderIdDecoratedEditText.Hint = MobileStrings.PELLARO_EnterYourEmailOrPELLARO;
            CreateANewAccountHyperlinkView.Text = MobileStrings.CreateAccount;
            PasswordDecoratedEditText.Hint = MobileStrings.PELLARO_EnterYourPassword;
            KeepMeLoggedInCheckBox.Text = MobileStrings.KeepMeLoggedIn;
            LoginButton.Text = MobileStrings.Log_In;
            OrContinueWithTextView.Text = MobileStrings.PELLARO_OrContinueWith;

            if (LoginWithGoogleButtonOn21Api != null)
            {
                // The Google and Facebook labels are fixed literals and stay the same in every
                // culture.
                LoginWithGoogleButtonOn21Api.Text = "Google";
            }

            if (LoginWithGoogleButtonOn19Api != null)
            {
                LoginWithGoogleButtonOn19Api.Text = "Google";
            }

            if (LoginWithFacebookButtonOn21Api != null)
            {
                LoginWithFacebookButtonOn21Api.Text = "Facebook";
            }

            if (LoginWithFacebookButtonOn19Api != null)
            {
                LoginWithFacebookButtonOn19Api.Text = "Facebook";
            }

            ForgotPasswordHyperlink.Text = MobileStrings.ForgotPassword;
        }
    }
}
