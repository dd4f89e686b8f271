/*
 * Shows account transactions as a list inside a tab. The fragment fills a decorated recycler view
 * with a localized column header, one row per transaction and a footer. The tab view model is the
 * context for the header and footer, and its Items become the rows, each binding date, type,
 * optional note and amount. A progress bar follows the tab's loading state.
 */
using System;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
    /// <summary>
    /// Binds nothing; it only sets the Date, Type and Amount column titles from localized strings
    /// during localization.
    /// </summary>
    public class TransactionsHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public TransactionsHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            view.FindViewById<TextView>(Resource.Id.ColumnHeaderDate).Text = MobileStrings.Date;
            view.FindViewById<TextView>(Resource.Id.ColumnHeaderType).Text = MobileStrings.Type;
            view.FindViewById<TextView>(Resource.Id.ColumnHeaderAmmount).Text = MobileStrings.Amount;
        }
    }
	
    /// <summary>
    /// The binding source is one transaction view model taken from the tab's Items.
    /// </summary>
    public class TransactionsRecyclerViewHolder : BaseRecyclerViewHolder<TransactionViewModel>
    {
        public TransactionsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TransactionViewModel>, TransactionViewModel> bindingSet)
        {
            // The base bindings run first, then the row's own bindings.
            base.CreateBindings(view, bindingSet);

            // The format string gives the 24-hour hour and minute, a space, then the day, month
            // and four-digit year separated by dots, with two-digit day and month.
            bindingSet.BindText(DateTextView, vm => vm.Date.Value, Mobile.ViewModels.Converters.StringFormatConverter.Instance, "{0:HH:mm dd.MM.yyyy}");
            // The converter maps the transaction Type to its display text.
            bindingSet.BindText(TypeTextView, vm => vm.Type, Mobile.ViewModels.Converters.TransactionTypeToStringConverter.Instance);
            // The note view is Gone when ExternalNote is null or empty and visible otherwise, so
            // rows without a note take no extra height; the text itself is bound separately on the
            // next line.
            bindingSet.BindVisibility(ExternalNoteTextView, vm => vm.ExternalNote, Converters.NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindText(ExternalNoteTextView, vm => vm.ExternalNote);
            bindingSet.BindText(AmountTextView, vm => vm.AmountText);
        }

        /// <summary>
        /// Each of these properties runs FindViewById on every access instead of caching the view.
        /// </summary>
        TextView DateTextView => FindViewById<TextView>(Resource.Id.DateTextView);
        TextView TypeTextView => FindViewById<TextView>(Resource.Id.TypeTextView);
        TextView AmountTextView => FindViewById<TextView>(Resource.Id.AmountTextView);
        TextView ExternalNoteTextView => FindViewById<TextView>(Resource.Id.ExternalNoteTextView);
    }

    /// <summary>
    /// Connects the transaction list and the loading indicator to TransactionsTabViewModel.
    /// </summary>
    public class TransactionsTabView : TabFragment<TransactionsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.TransactionsTabView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TransactionsTabViewModel>, TransactionsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.TransactionsListView);
            recyclerView.SetViewHolderCreator((itemView, context) => new TransactionsRecyclerViewHolder(itemView, context));
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new TransactionsHeaderRecyclerViewHolder(itemView, context));
            // Registers one holder factory per section: row, header and footer.
            recyclerView.SetFooterViewHolderCreator((itemView, context) => new TransactionsFooterRecyclerViewHolder(itemView, context));

            // Passing the tab view model itself as the header and footer context lets those
            // holders bind to tab-level state, while rows bind to the elements of Items.
            bindingSet
                .BindHeaderContext(recyclerView, vm => vm)
                .BindItemsSource(recyclerView, vm => vm.Items)
                .BindFooterContext(recyclerView, vm => vm);
            
            // The progress bar is shown while LoadingStatusViewModel.IsLoading is true.
            bindingSet.BindVisibility(
                view.FindViewById(Resource.Id.ProgressBar),
                vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
