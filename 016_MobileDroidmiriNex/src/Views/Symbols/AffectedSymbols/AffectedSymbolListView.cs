/*
 * Shows the view model's Items as a list in a full-screen fragment. The shared recycler layout is
 * inflated, each row is built by an AffectedSymbolViewHolder, and the Items collection is bound as
 * the recycler's source.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Symbols.AffectedSymbols;

namespace Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols
{
    public class AffectedSymbolListView : BaseFullScreenFragment<AffectedSymbolListViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.fragment_generic_recyclerview;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Every row the recycler creates is wrapped in an AffectedSymbolViewHolder, which gets
            // the row view and its context.
            RecyclerView.SetViewHolderCreator((itemView, context) => new AffectedSymbolViewHolder(itemView, context));
        }

        protected override void CreateBindings(Android.Views.View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<Views.BaseFragment<AffectedSymbolListViewModel>, AffectedSymbolListViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindItemsSource(RecyclerView, vm => vm.Items);
        }

        /// <summary>
        /// The recycler is looked up by id on every access and is not cached.
        /// </summary>
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.PortfolioLayout_RecyclerView);
    }
}
