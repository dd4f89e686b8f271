/*
 * Provides an alternative login screen as a full-screen fragment with no action bar, bound to
 * ElronexLoginViewModel. CreateBindings connects the remember-password checkbox, the validated
 * email and password fields, and the buttons for login, forgot password and demo or live account
 * creation to the view model. It also gives the language selector its own view model. The view
 * model's culture is bound to a CurrentCulture property on the fragment, whose setter runs
 * Localize again. Localize rewrites every label and hint, so a language switch relabels the screen
 * while it is open.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.CId.Elronex;
using MvvmCross.Binding.BindingContext;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.CId.Elronex
{
    public class ElronexLoginView : BaseFullScreenFragment<ElronexLoginViewModel>
    {
        protected override bool IsActionBarVisible => false;

        protected override int LayoutId => Resource.Layout.elronex_login_view;
        
        /// <summary>
        /// Control lookups run FindViewById on each access, and nothing is cached.
        /// </summary>
        private ImageTextButton CreateDemoAccountButton => FindViewById<ImageTextButton>(Resource.Id.CreateDemoAccountButton);
        private ImageTextButton CreateLiveAccountButton => FindViewById<ImageTextButton>(Resource.Id.CreateLiveAccountButton);
        /// <summary>
        /// The property name differs from the layout ID RememberMeCheckBox, and the lookup uses
        /// that ID.
        /// </summary>
        private Android.Widget.CheckBox RememberPasswordCheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.RememberMeCheckBox);
        private HyperlinkView ForgotPasswordHyperlink => FindViewById<HyperlinkView>(Resource.Id.ForgotPasswordHyperlink);
        private Android.Widget.Button LoginButton => FindViewById<Android.Widget.Button>(Resource.Id.LoginButton);
        private DecoratedEditText EmailEditText => FindViewById<DecoratedEditText>(Resource.Id.EmailEditText);
        private DecoratedEditText PasswordEditText => FindViewById<DecoratedEditText>(Resource.Id.PasswordEditText);
        private Android.Widget.ImageView LogoView => FindViewById<Android.Widget.ImageView>(Resource.Id.LogoView);
        private Android.Widget.TextView DoNotHaveAnAccountTextView => FindViewById<Android.Widget.TextView>(Resource.Id.DoNotHaveAnAccountTextView);
        private SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(Resource.Id.SelectLanguageControl);

        [UsedImplicitly]
        public int CurrentCulture
        {
            get { return 0; }
            set
            {
                // Relabelling is skipped while the fragment has no view, since Localize works on
                // the view's controls.
                if (View != null)
                    Localize(View);
            }
        }

        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexLoginViewModel>, ElronexLoginViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // No binding mode is passed here, unlike the explicit TwoWay checkbox binding on the
            // CId login screen.
            bindingSet.BindChecked(RememberPasswordCheckBox, model => model.RememberPassword);
            bindingSet.BindClick(ForgotPasswordHyperlink, model => model.ForgotPasswordCommand);
            bindingSet.BindClick(LoginButton, model => model.LoginCommand);
            bindingSet.BindClick(CreateDemoAccountButton, model => model.CreateDemoAccountCommand);
            bindingSet.BindClick(CreateLiveAccountButton, model => model.CreateLiveAccountCommand);
            // Field is named Email but is bound to EmailOrPellaro, and it is labelled with the Email
            // hint in Localize.
            bindingSet.BindTextWithValidation(EmailEditText, model => model.EmailOrPellaro);
            bindingSet.BindTextWithValidation(PasswordEditText, model => model.Password);
            bindingSet.BindClick(LogoView, (vm) => vm.TroubleshootingClickCommand);
            bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SelectLanguageControlViewModel);
            // This binding delivers the view model's CurrentCulture to the fragment's property
            // above. The property's setter is what relabels the screen.
            bindingSet.BindProperty(this, v => v.CurrentCulture, vm => vm.CurrentCulture);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);
            CreateDemoAccountButton.Text = LocalizedStrings.MobileStrings.Demo;
            CreateLiveAccountButton.Text = LocalizedStrings.MobileStrings.Live;
            RememberPasswordCheckBox.Text = LocalizedStrings.MobileStrings.RememberPassword;
            ForgotPasswordHyperlink.Text = LocalizedStrings.MobileStrings.CIdLogin_Forgot_;
            LoginButton.Text = LocalizedStrings.MobileStrings.Log_In;
            DoNotHaveAnAccountTextView.Text = LocalizedStrings.MobileStrings.ElronexLoginView_DoNotHaveAnAccountYet_;
            EmailEditText.Hint = LocalizedStrings.MobileStrings.Email;
            PasswordEditText.Hint = LocalizedStrings.MobileStrings.Password;
        }
    }
}
