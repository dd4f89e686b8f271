/*
 * Binds one transaction row of the partner transaction list. The id, date, type, amount and note
 * each show the matching property of the row's transaction view model, with the date shown as day,
 * month and two-digit year.
 */
using Android.Views;
using Common.ViewModels.TradeWatch.Transactions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions
{
    public class PartnerTransactionCollectionRecyclerViewHolder : BaseRecyclerViewHolder<ITransactionViewModel>
    {
        public PartnerTransactionCollectionRecyclerViewHolder(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context, int? backgroundColorId = null) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITransactionViewModel>, ITransactionViewModel> bindingSet)
        {
            var transactionIdTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.TransactionIdTextView);
            // The transaction id view is optional: it is bound only when the row layout contains
            // it, so layouts without an id column still work. The four views below have no such
            // check, so the layout must contain them.
            if (transactionIdTextView != null)
            {
                bindingSet.BindText(transactionIdTextView, vm => vm.TransactionId);
            }

            var changeBalanceDateTime = view.FindViewById<Android.Widget.TextView>(Resource.Id.changeBalanceDateTime);
            var transactionTypeTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.transactionTypeTextView);
            var amountTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.amountTextView);
            var noteTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.transactionNoteTextView);

            // StringFormatConverter applies the format string to ChangeBalanceDateTime, giving a
            // two-digit day, month and year with no time part. In .NET custom formats, "/" stands
            // for the date separator of the culture the format is applied with, not a fixed slash.
            bindingSet.BindText(changeBalanceDateTime, vm => vm.ChangeBalanceDateTime, StringFormatConverter.Instance, "{0:dd/MM/yy}");
            bindingSet.BindText(transactionTypeTextView, vm => vm.TransactionType);
            bindingSet.BindText(amountTextView, vm => vm.AmountString);
            bindingSet.BindText(noteTextView, vm => vm.Note);
        }
    }
}
