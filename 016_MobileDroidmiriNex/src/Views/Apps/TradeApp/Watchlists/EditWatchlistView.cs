/*
 * Sets up the screen for editing a watchlist. Once the layout exists, it attaches an
 * ItemTouchHelper, driven by an EditWatchlistViewCallback, to the recycler. The bindings then give
 * every item view holder that same helper, feed the view model's Items in as rows and pass the
 * whole view model to the footer. The holder creator reads _itemTouchHelper each time it builds a
 * holder, so holders must be built between OnLayoutCreated and OnLayoutDestroy.
 */
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Extensions;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public class EditWatchlistView : BaseFullScreenFragment<EditWatchlistViewModel>
    {
        /// <summary>
        /// The callback and the helper live exactly as long as the layout: they are created in
        /// OnLayoutCreated and disposed in OnLayoutDestroy.
        /// </summary>
        private EditWatchlistViewCallback _editWatchlistViewCallback;
        private ItemTouchHelper _itemTouchHelper;
        
        protected override int LayoutId => Resource.Layout.view_edit_watchlist;
        
        /// <summary>
        /// There is no cached field, so each read runs FindViewById again.
        /// </summary>
        private DecoratedRecyclerView EditWatchListRecycler => FindViewById<DecoratedRecyclerView>(Resource.Id.recycler);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            _editWatchlistViewCallback = new EditWatchlistViewCallback();
            _itemTouchHelper = new ItemTouchHelper(_editWatchlistViewCallback);
            // After this call, touch gestures on the recycler go to the callback.
            _itemTouchHelper.AttachToRecyclerView(EditWatchListRecycler);
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<EditWatchlistViewModel>, EditWatchlistViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Each item holder gets the shared helper, and a footer holder is built as well.
            EditWatchListRecycler
                .SetViewHolderCreator((itemView, context) => new EditWatchlistItemRecyclerViewHolder(itemView, context, _itemTouchHelper))
                .SetFooterViewHolderCreator((itemView, context) => new EditWatchlistFooterRecyclerViewHolder(itemView, context))
            ;
            
            // The footer is bound to the view model itself rather than to one of its properties.
            bindingSet
                .BindItemsSource(EditWatchListRecycler, vm => vm.Items)
                .BindFooterContext(EditWatchListRecycler, vm => vm);
        }

        protected override void OnLayoutDestroy()
        {
            // Both objects are disposed before base.OnLayoutDestroy runs.
            _editWatchlistViewCallback.Dispose();
            _itemTouchHelper.Dispose();
            
            base.OnLayoutDestroy();
        }
    }
}
