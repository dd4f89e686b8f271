/*
 * Full-screen fragment with no action bar that shows an id from ElronexCreateAccountViewModel and
 * two buttons that open the demo or live account pages. CreateBindings and Localize both look up
 * controls in the inflated view passed to them, not through cached properties. Localize sets the
 * two explanatory texts from MobileStrings.
 */
using Android.Views;
using Mobile.ViewModels.Login.Elronex;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class ElronexCreateAccountView : BaseFullScreenFragment<ElronexCreateAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.elronex_create_account;

        /// <summary>
        /// Returning false hides the action bar for this screen.
        /// </summary>
        protected override bool IsActionBarVisible => false;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<ElronexCreateAccountViewModel>, ElronexCreateAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The id label shows the view model's IdString text.
            var id = view.FindViewById<TextView>(Resource.Id.elronex_create_account_id);
            bindingSet.BindText(id, vm => vm.IdString);

            // Both navigation controls are looked up as ImageTextButton, so the layout must
            // declare them with that type.
            var demoButton = view.FindViewById<ImageTextButton>(Resource.Id.demo_create_account_button);
            bindingSet.BindClick(demoButton, vm => vm.DemoAccountPageCommand);

            var liveButton = view.FindViewById<ImageTextButton>(Resource.Id.live_create_account);
            bindingSet.BindClick(liveButton, vm => vm.LiveAccountPageCommand);
        }

        /// <summary>
        /// Only the two fixed messages are localized here; the id text comes from its binding.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            var noAccountTextView = view.FindViewById<TextView>(Resource.Id.elronex_create_account_no_accounts_text);
            noAccountTextView.Text = MobileStrings.ElronexCreateAccountView_YouDontHaveAnAccountYetOrAllExpired;

            var contactBroker = view.FindViewById<TextView>(Resource.Id.elronex_create_account_please_text);
            contactBroker.Text = MobileStrings.ElronexCreateAccountView_PleaseOpenANewTradingAccount;
        }
    }
}
