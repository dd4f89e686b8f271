/*
 * Shows the demo-account deposit form, bound to IDepositDemoViewModel: an amount field, a comment
 * field, the account and balance read-outs and a submit button. CreateBindings connects each
 * control to its view-model member, and Localize fills the fixed captions and hints from
 * MobileStrings. The controls are reached through expression-bodied properties, so each access
 * calls FindViewById again instead of keeping a reference.
 */
namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Deposit
{
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;
    using Mobile.Droid.miriNex.Converters;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Views.Controls;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
    using Mobile.ViewModels.Converters;
    using MvvmCross.Binding.BindingContext;

    [Register("ctrader." + nameof(DepositDemoView))]
    public class DepositDemoView : BindableView<DepositDemoView, IDepositDemoViewModel>
    {
        /// <summary>
        /// Layout inflation calls this context and attribute-set constructor when the view appears
        /// in an XML layout.
        /// </summary>
        public DepositDemoView(Context context, IAttributeSet attrs)
            : base(context, attrs) { }

        protected override int LayoutId => Resource.Layout.view_deposit_demo;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DepositDemoView, IDepositDemoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The hint sends DepositCurrencyName through StringFormatConverter with the localized
            // deposit caption as the format, so a currency name such as EUR appears in that
            // caption. Amount and Comment use validation bindings. MaxDigitsAfterDot follows
            // AssetDigitsViewModel.Value, so an asset with 2 digits limits input to two decimals.
            bindingSet
                .BindProperty(AmountNumericControl,
                    v => v.Hint,
                    vm => vm.DepositCurrencyName,
                    StringFormatConverter.Instance, MobileStrings.AmountToDeposit_Bracket_0_Bracket)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindTextWithValidation(CommentEditText, vm => vm.Comment)
                .BindClick(SubmitButton, vm => vm.ApplyCommand)
                .BindText(AvailableForDepositValue, vm => vm.BalanceFormatted)
                .BindText(AccountValue, vm => vm.Account)
                .BindTextColorResourceId(AvailableForDepositValue,
                    vm => vm.BalanceAmount,
                    ZeroAndPositiveToGreenNegativeToRedColorConverter.Instance)
                .BindProperty(AmountNumericControl,
                    v => v.MaxDigitsAfterDot,
                    vm => vm.AssetDigitsViewModel.Value);
        }

        protected override void Localize()
        {
            base.Localize();

            // Aligns the amount text to the start edge and sets fixed captions; the comment hint
            // is the same string the withdrawal form uses.
            AmountNumericControl.HorizontalTextGravity = NumericControl.HorizontalTextAlignment.Start;

            CommentEditText.Hint = MobileStrings.FundsManagement_Withdrawal_CommentTitle;
            AccountTitle.Text = MobileStrings.Account;
            SubmitButton.Text = MobileStrings.DepositAsVerb;
            BalanceTitle.Text = MobileStrings.BalanceColon;
        }

        private TextView AccountTitle => FindViewById<TextView>(Resource.Id.accountTitleTextView);

        private TextView AccountValue => FindViewById<TextView>(Resource.Id.accountValueTextView);

        private DecoratedEditText CommentEditText => FindViewById<DecoratedEditText>(Resource.Id.commentEditText);

        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.amountNumericControl);

        private TextView AvailableForDepositValue => FindViewById<TextView>(Resource.Id.availableForDepositValue);

        private TextView BalanceTitle => FindViewById<TextView>(Resource.Id.balanceTitle);

        private Button SubmitButton => FindViewById<Button>(Resource.Id.submitButton);
    }
}
