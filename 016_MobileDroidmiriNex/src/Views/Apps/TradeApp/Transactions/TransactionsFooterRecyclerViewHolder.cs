/*
 * Footer row of the transactions list, showing deposit and withdrawal values under their titles.
 * Localize fills the two title labels once from localized strings, and CreateBindings binds the
 * two value labels to DepositText and WithdrawalText so they follow the view model. Both overrides
 * call the base version first, so its setup still runs.
 */
using Android.Views;
using Android.Widget;

using MvvmCross.Binding.BindingContext;

using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Common.ViewModels.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
    public class TransactionsFooterRecyclerViewHolder : BaseRecyclerViewHolder<ITransactionsTabViewModel>
    {
        public TransactionsFooterRecyclerViewHolder(View itemView,
            MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITransactionsTabViewModel>, ITransactionsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(DepositTextView, vm => vm.DepositText);
            bindingSet.BindText(WithdrawalTextView, vm => vm.WithdrawalText);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The titles are plain assignments, not bindings, so they change only when Localize
            // runs again.
            DepositTitleTextView.Text = MobileStrings.DepositAsNoun;
            WithdrawalTitleTextView.Text = MobileStrings.WithdrawalAsNoun;
        }

        /// <summary>
        /// Each of these view properties calls FindViewById on every access; this class keeps no
        /// cached reference.
        /// </summary>
        private TextView DepositTitleTextView => FindViewById<TextView>(Resource.Id.DepositTitleTextView);

        private TextView DepositTextView => FindViewById<TextView>(Resource.Id.DepositTextView);

        private TextView WithdrawalTextView => FindViewById<TextView>(Resource.Id.WithdrawalTextView);

        private TextView WithdrawalTitleTextView => FindViewById<TextView>(Resource.Id.WithdrawalTitleTextView);
    }
}
