/*
 * Dialog that offers three ways forward when a first account must be created in an external
 * browser: open a live account, open a demo account, or change the ID in use. Localize sets the
 * title, the subtitle and the three button captions from the localized strings. CreateBindings
 * wires each button's click to its matching command on the view model, so the dialog itself holds
 * no logic for these actions.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.CId;
using static Mobile.LocalizedStrings.MobileStrings;
using Resource = Mobile.Droid.Resource;

namespace Mobile.Droid.miriNex.Views.Account
{
    public sealed class CreateFirstAccountInExternalBrowserDialogFragment : BaseDialogFragment<ICreateFirstAccountInExternalBrowserDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_first_account_in_external_browser_fragment;

        protected override void Localize(View view)
        {
            base.Localize(view);

            TitleTextView.Text                     = CreateAccount;
            SubtitleTextView.Text                  = CreateLinkedAccountWithBrowser_PleaseProceedWithTheAccountCreation;
            OpenLiveAccountButton.Text            = OpenLiveAccount;
            OpenDemoAccountButton.Text             = OpenDemoAccount;
            // The change-ID button is looked up under the change_account_btn resource id, not
            // under a name that matches the property.
            ChangeCTraderIdButton.Text = ChangeCTraderID;
        }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseDialogFragment<ICreateFirstAccountInExternalBrowserDialogFragmentViewModel>, ICreateFirstAccountInExternalBrowserDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each button maps to exactly one command, and no button has a visibility binding, so
            // all three stay visible whatever the view model's state.
            bindingSet.BindClick(OpenLiveAccountButton, vm => vm.OpenLiveAccountCommand)
                      .BindClick(OpenDemoAccountButton, vm => vm.OpenDemoAccountCommand)
                      .BindClick(ChangeCTraderIdButton, vm => vm.ChangeCTraderIdCommand);
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_textview);

        private TextView SubtitleTextView => FindViewById<TextView>(Resource.Id.subtitle_textview);

        private Button OpenLiveAccountButton => FindViewById<Button>(Resource.Id.open_live_account_btn);

        private Button OpenDemoAccountButton => FindViewById<Button>(Resource.Id.open_demo_account_btn);

        private Button ChangeCTraderIdButton => FindViewById<Button>(Resource.Id.change_account_btn);
    }
}
