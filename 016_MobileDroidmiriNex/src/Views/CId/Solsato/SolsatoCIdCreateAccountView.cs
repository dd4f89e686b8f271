/*
 * Provides the sign-up form as a bindable view. Its bindings connect the email, password and phone
 * fields (with validation and a default phone code), the log-in link, the sign-up button and the
 * Google and Facebook buttons to the create-account view model, and a culture binding is tied to
 * CurrentCulture. The layout can hold either Button variants or DrawableImageAndTextButton
 * variants of the social buttons, identified by separate ids, so each one is bound and labelled
 * only when FindViewById finds it. Localize sets every visible text from MobileStrings, except the
 * provider names, which are literal strings.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId.Solsato;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
    [Register("ctrader.SolsatoCIdCreateAccountView")]
    public class SolsatoCIdCreateAccountView: BindableView<SolsatoCIdCreateAccountView, ISolsatoCIdCreateAccountViewModel>
    {
        /// <summary>
        /// This constructor takes only a context.
        /// </summary>
        [UsedImplicitly]
        public SolsatoCIdCreateAccountView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// This constructor takes a context plus the attribute set that XML layout inflation passes
        /// in.
        /// </summary>
        [UsedImplicitly]
        public SolsatoCIdCreateAccountView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.solsato_pellaro_create_account_form_layout;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SolsatoCIdCreateAccountView, ISolsatoCIdCreateAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The email field binds to EmailOrCTraderId, even though Localize gives it the plain
            // Email hint.
            bindingSet.BindTextWithValidation(EmailOrCTraderIdDecoratedEditText, vm => vm.EmailOrCTraderId);
            bindingSet.BindTextWithValidation(PasswordDecoratedEditText, vm => vm.Password);
            // The phone field's binding result is chained so that one statement also binds its
            // DefaultPhoneCode to the view model.
            bindingSet.BindTextWithValidation(PhoneDecoratedEditText, vm => vm.PhoneNumber)
                .BindProperty(PhoneDecoratedEditText, v => v.DefaultPhoneCode, vm => vm.DefaultPhoneCode);
            bindingSet.BindClick(LogInHyperlink, vm => vm.ShowHubLogInViewCommand);
            bindingSet.BindClick(SignUpButton, vm => vm.SignUpCommand);

            // Only one variant of each social button is expected to be in the inflated layout, so
            // every lookup is null-checked before binding. A missing variant is simply skipped.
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

            // Binds this view to the view model's CurrentCulture through BindCurrentCulture.
            bindingSet.BindCurrentCulture(this, vm => vm.CurrentCulture);
        }

        /// <summary>
        /// Sets the hints and labels after the base class's own localization. The Google and
        /// Facebook labels are fixed literals, and the same null checks as in CreateBindings skip
        /// whichever button variants are absent.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            EmailOrCTraderIdDecoratedEditText.Hint = MobileStrings.Email;
            LogInHyperlink.Text = MobileStrings.PELLARO_AlreadyHaveAnAccount;

            if (LoginWithGoogleButtonOn21Api != null)
            {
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

            PasswordDecoratedEditText.Hint = MobileStrings.Password;
            PhoneDecoratedEditText.Hint = MobileStrings.PhoneNumber;
            OrContinueWithTextView.Text = MobileStrings.PELLARO_OrContinueWith;
            SignUpButton.Text = MobileStrings.CreateAccount;
            PrivacyPolicyTextView.Text = MobileStrings.CIdAuthorizationCreateAccountView_YouAcknowledgeUnderstandAndAccept;
        }

        /// <summary>
        /// Like the other view properties below, this performs a fresh FindViewById lookup on each
        /// access.
        /// </summary>
        private SolsatoLoginDecoratedEditText EmailOrCTraderIdDecoratedEditText => FindViewById<SolsatoLoginDecoratedEditText>(Resource.Id.emailOrCTraderIdDecoratedEditText);

        private SolsatoLoginDecoratedEditText PasswordDecoratedEditText => FindViewById<SolsatoLoginDecoratedEditText>(Resource.Id.passwordDecoratedEditText);

        private SolsatoPhoneDecoratedEditText PhoneDecoratedEditText => FindViewById<SolsatoPhoneDecoratedEditText>(Resource.Id.phoneDecoratedEditText);

        /// <summary>
        /// The 21Api and 19Api properties refer to separate layout ids for the two kinds of social
        /// button. CreateBindings and Localize null-check each one before use.
        /// </summary>
        private Button LoginWithFacebookButtonOn21Api => FindViewById<Button>(Resource.Id.loginWithFacebookButton21Api);

        private Button LoginWithGoogleButtonOn21Api => FindViewById<Button>(Resource.Id.loginWithGoogleButton21Api);

        private DrawableImageAndTextButton LoginWithFacebookButtonOn19Api => FindViewById<DrawableImageAndTextButton>(Resource.Id.loginWithFacebookButton19Api);

        private DrawableImageAndTextButton LoginWithGoogleButtonOn19Api => FindViewById<DrawableImageAndTextButton>(Resource.Id.loginWithGoogleButton19Api);

        private HyperlinkView LogInHyperlink => FindViewById<HyperlinkView>(Resource.Id.logInHyperlink);

        private Button SignUpButton => FindViewById<Button>(Resource.Id.signUpButton);

        private TextView OrContinueWithTextView => FindViewById<TextView>(Resource.Id.orContinueWith);

        private TextView PrivacyPolicyTextView => FindViewById<TextView>(Resource.Id.privacyPolicyTextView);
    }
}
