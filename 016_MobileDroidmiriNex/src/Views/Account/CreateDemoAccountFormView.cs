/*
 * Shows the demo-account form and binds it to an ICreateDemoAccountFormViewModel: a currency
 * spinner, an editable deposit spinner that also shows its validation error, an open-account
 * button, a nested advanced-settings view and a summary line. CreateBindings declares every
 * binding. OnLayoutReady runs once the layout exists; it installs the spinners' item views and the
 * deposit precision. Localize fills the captions that no binding drives. Each control property
 * looks its view up by id on every access rather than caching it.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Login;
using Mobile.ViewModels.Login.Demo;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Register exposes the class to the Java side under this name, so layouts can refer to it by
    /// that identifier.
    /// </summary>
    [Register("ctrader.CreateDemoAccountFormView")]
    public class CreateDemoAccountFormView : BindableConstraintView<CreateDemoAccountFormView, ICreateDemoAccountFormViewModel>
    {
        /// <summary>
        /// Android calls the (Context, IAttributeSet) constructor when it inflates the view from
        /// XML.
        /// </summary>
        public CreateDemoAccountFormView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.create_demo_account_form_view;

        /// <summary>
        /// Each accessor calls FindViewById anew, so it relies on the layout named by LayoutId
        /// already being inflated into this view.
        /// </summary>
        private TextView DepositTitleTextView => FindViewById<TextView>(Resource.Id.create_demo_account_deposit_title);
        private TextView CurrencyTitleTextView => FindViewById<TextView>(Resource.Id.create_demo_account_currency_title);
        private Button CreateAccountButton => FindViewById<Button>(Resource.Id.create_demo_account_button);
        private BindableSpinner CurrencySpinner => FindViewById<BindableSpinner>(Resource.Id.create_demo_account_currency_spinner);
        private EditableBindableSpinner DepositSpinner => FindViewById<EditableBindableSpinner>(Resource.Id.create_demo_account_deposit_spinner);
        private AdvancedAccountSettingsView AdvancedAccountSettingsView => FindViewById<AdvancedAccountSettingsView>(Resource.Id.advanced_settings);
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.create_demo_account_balance_in_usd);

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<CreateDemoAccountFormView, ICreateDemoAccountFormViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindItemsSource(CurrencySpinner, vm => vm.Currencies)
                .BindSelectedItem(CurrencySpinner, vm => vm.Currency);

            // The deposit spinner offers preset amounts but also holds a free Value. Error reads
            // the "Value" entry of the deposit view model's Errors in OneWay mode, so validation
            // messages show on the control but are never written back.
            bindingSet.BindProperty(DepositSpinner, v => v.ItemsSource, vm => vm.DepositViewModel.PredefinedValues)
                .BindProperty(DepositSpinner, v => v.Value, vm => vm.DepositViewModel.Value)
                .BindProperty(DepositSpinner, v => v.Error, vm => vm.DepositViewModel.Errors["Value"], null, null, null, MvxBindingMode.OneWay);

            // The advanced-settings view gets the nested view model as its data context, so its
            // own bindings resolve against that object and not against this form's view model.
            bindingSet.BindClick(CreateAccountButton, vm => vm.CreateAccountCommand)
                .BindDataContext(this.AdvancedAccountSettingsView, vm => vm.AdvancedAccountSettingsViewModel)
                .BindText(SummaryTextView, vm => vm.Summary);

        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // The drop-down rows and the collapsed selected item each get their own item-view
            // factory.
            CurrencySpinner.Adapter.SetItemViewCreator(
                CurrencySpinnerDropDownItemView.CreateAndInitialize,
                CurrencySpinnerSelectedItemView.CreateAndInitialize);

            DepositSpinner.Adapter.SetPlainTextItemView();
            // Limits the fractional part of a typed deposit to 8 digits, as in 1000.12345678.
            DepositSpinner.SetMaxDigitsAfterDot(8);
        }

        /// <summary>
        /// The summary text is bound, so only the fixed titles and the button label are set here.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            DepositTitleTextView.Text = LocalizedStrings.MobileStrings.DepositAsNoun;
            CurrencyTitleTextView.Text = LocalizedStrings.MobileStrings.Currency;
            CreateAccountButton.Text = LocalizedStrings.MobileStrings.OpenDemoAccount;
        }
    }
}
