/*
 * Shows the live-account form and binds a currency spinner, an open-account button, the nested
 * advanced-settings view and a summary text to an ICreateLiveAccountFormViewModel. It has no
 * deposit input, unlike CreateDemoAccountFormView, so the user chooses only the currency and the
 * advanced settings. CreateBindings declares the bindings, OnLayoutReady installs the currency
 * item views after inflation, and Localize sets the fixed caption and button label.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.ViewModels.Login;
using Mobile.ViewModels.Login.Live;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Register exposes the class to Java under this name for use from layouts.
    /// </summary>
    [Register("ctrader.CreateLiveAccountFormView")]
    public class CreateLiveAccountFormView : BindableConstraintView<CreateLiveAccountFormView, ICreateLiveAccountFormViewModel>
    {
        /// <summary>
        /// Android uses this constructor when it inflates the view from XML.
        /// </summary>
        public CreateLiveAccountFormView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.create_live_account_form_view;

        /// <summary>
        /// Each accessor runs FindViewById on every call and depends on
        /// create_live_account_form_view being inflated.
        /// </summary>
        private TextView CurrencyTitleTextView => FindViewById<TextView>(Resource.Id.create_live_account_currency_title);
        private Button CreateAccountButton => FindViewById<Button>(Resource.Id.create_live_account_button);
        private BindableSpinner CurrencySpinner => FindViewById<BindableSpinner>(Resource.Id.create_live_account_currency_spinner);
        private AdvancedAccountSettingsView AdvancedAccountSettingsView => FindViewById<AdvancedAccountSettingsView>(Resource.Id.advanced_settings);
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.create_live_account_balance_in_usd);

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<CreateLiveAccountFormView, ICreateLiveAccountFormViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // One chained descriptor set holds every binding. The currency list and its selection
            // come from the view model, and the button runs CreateAccountCommand; unlike the
            // password dialog, the button's enabled state is not bound to the command here.
            bindingSet.BindItemsSource(CurrencySpinner, vm => vm.Currencies)
                .BindSelectedItem(CurrencySpinner, vm => vm.Currency)
                .BindClick(CreateAccountButton, vm => vm.CreateAccountCommand)
                .BindDataContext(this.AdvancedAccountSettingsView, vm => vm.AdvancedAccountSettingsViewModel)
                .BindText(SummaryTextView, vm => vm.Summary);
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // The drop-down rows and the shown selection use separate factories.
            CurrencySpinner.Adapter.SetItemViewCreator(
                CurrencySpinnerDropDownItemView.CreateAndInitialize,
                CurrencySpinnerSelectedItemView.CreateAndInitialize);
        }

        /// <summary>
        /// Only the currency title and button label are static; the summary comes through its
        /// binding.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            CurrencyTitleTextView.Text = LocalizedStrings.MobileStrings.Currency;
            CreateAccountButton.Text = LocalizedStrings.MobileStrings.OpenLiveAccount;

        }
    }
}
