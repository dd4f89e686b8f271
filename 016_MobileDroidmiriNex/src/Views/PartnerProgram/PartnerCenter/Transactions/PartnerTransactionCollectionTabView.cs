/*
 * Shows the partner transaction list as a tab. A decorated recycler view builds transaction rows
 * and its header through two holder creators. It takes its rows from the view model's Transactions
 * and gives the header the whole tab view model. A footer note gets fixed localized text.
 */
using Android.Views;
using Mobile.ViewModels;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions
{
    public class PartnerTransactionCollectionTabView : TabFragment<PartnerTransactionCollectionViewModel>
    {
        protected override int LayoutId => Resource.Layout.PartnerProgram_Partner_Center_TransactionCollection;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<PartnerTransactionCollectionViewModel>, PartnerTransactionCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.recyclerViewParentTransactionCollection);
            // These creators decide which holder class builds each row and the header. Rows are
            // created without a background color id, so that constructor argument stays null.
            recyclerView.SetViewHolderCreator((itemView, context) => new PartnerTransactionCollectionRecyclerViewHolder(itemView, context));
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new PartnerTransactionCollectionHeaderRecyclerViewHolder(itemView, context));

            bindingSet.Bind(recyclerView).For(v => v.ItemsSource).To(vm => vm.Transactions);

            // Binding HeaderDataContext to vm => vm hands the tab view model itself to the header
            // holder. The header therefore reads tab-level properties rather than one
            // transaction's.
            bindingSet.Bind(recyclerView).For(v => v.HeaderDataContext).To( vm => vm);
        }


        protected override void Localize(View view)
        {
            base.Localize(view);
            // The noteText id must exist in the tab layout, or the Text assignment throws.
            var footerText = view.FindViewById<Android.Widget.TextView>(Resource.Id.noteText);
            footerText.Text = LocalizedStrings.MobileStrings.ParentTransactionsTabView_Note;


        }
    }
}
