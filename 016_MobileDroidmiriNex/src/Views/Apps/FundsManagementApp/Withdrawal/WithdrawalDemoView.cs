/*
 * Shows the demo-account withdrawal form, bound to IWithdrawalDemoViewModel: an amount field, a
 * comment field, account and available-for-withdrawal read-outs and a submit button. It follows
 * the same pattern as the demo deposit form but uses its own view model, layout, captions and
 * available amount. The controls are looked up with FindViewById on each property access.
 */
namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Withdrawal
{
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;
    using Mobile.Droid.miriNex.Converters;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Views.Controls;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
    using Mobile.ViewModels.Converters;
    using MvvmCross.Binding.BindingContext;

    [Register("ctrader." + nameof(WithdrawalDemoView))]
    public class WithdrawalDemoView : BindableView<WithdrawalDemoView, IWithdrawalDemoViewModel>
    {
        /// <summary>
        /// Constructor that runs when the view is inflated from a layout file.
        /// </summary>
        public WithdrawalDemoView(Context context, IAttributeSet attrs)
            : base(context, attrs) { }

        /// <summary>
        /// The base view inflates this layout resource, and every Resource.Id lookup below must
        /// exist in it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_withdrawal_demo;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<WithdrawalDemoView, IWithdrawalDemoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The amount hint sends DepositCurrencyName through StringFormatConverter with the
            // withdrawal amount title as the format, so a currency name such as EUR appears in
            // that caption. Amount and Comment bind with validation, and submitting runs
            // ApplyCommand. The converter picks the colour of the available value from
            // AvailableForWithdrawalAmount, a number bound separately from the formatted text.
            bindingSet
                .BindProperty(AmountNumericControl,
                    v => v.Hint,
                    vm => vm.DepositCurrencyName,
                    StringFormatConverter.Instance, MobileStrings.FundsManagement_Withdrawal_AmountTitle_0)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindTextWithValidation(CommentEditText, vm => vm.Comment)
                .BindClick(SubmitButton, vm => vm.ApplyCommand)
                .BindText(AvailableForWithdrawalValue, vm => vm.AvailableForWithdrawalFormatted)
                .BindText(AccountValue, vm => vm.Account)
                .BindTextColorResourceId(AvailableForWithdrawalValue,
                    vm => vm.AvailableForWithdrawalAmount,
                    ZeroAndPositiveToGreenNegativeToRedColorConverter.Instance)
                .BindProperty(AmountNumericControl,
                    v => v.MaxDigitsAfterDot,
                    vm => vm.AssetDigitsViewModel.Value);
        }

        protected override void Localize()
        {
            base.Localize();

            // Aligns the amount to the start edge, then sets the fixed captions and the submit
            // label from MobileStrings when the view localizes.
            AmountNumericControl.HorizontalTextGravity = NumericControl.HorizontalTextAlignment.Start;

            CommentEditText.Hint = MobileStrings.FundsManagement_Withdrawal_CommentTitle;
            AccountTitle.Text = MobileStrings.Account;
            AvailableForWithdrawalTitle.Text = MobileStrings.AvailableForWithdrawalColon;
            SubmitButton.Text = MobileStrings.WithdrawalAsVerb;
        }

        private TextView AccountTitle => FindViewById<TextView>(Resource.Id.accountTitleTextView);

        private TextView AccountValue => FindViewById<TextView>(Resource.Id.accountValueTextView);

        private DecoratedEditText CommentEditText => FindViewById<DecoratedEditText>(Resource.Id.commentEditText);

        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.amountNumericControl);

        private TextView AvailableForWithdrawalValue => FindViewById<TextView>(Resource.Id.availableForWithdrawalValue);

        private TextView AvailableForWithdrawalTitle =>
            FindViewById<TextView>(Resource.Id.availableForWithdrawalTitle);

        private Button SubmitButton => FindViewById<Button>(Resource.Id.submitButton);
    }
}
