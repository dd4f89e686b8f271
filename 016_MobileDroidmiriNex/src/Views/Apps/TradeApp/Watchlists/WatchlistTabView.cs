/*
 * Watchlist tab fragment that shows symbols in a decorated recycler view with an optional header
 * and footer. Before binding, it registers factories that create view holders for items, the
 * header and the footer. It then binds the item list, gives the header and the footer the same
 * HeaderViewModel, and ties both of their visibilities to ShowHeaderAndFooter. A small progress
 * bar is visible while the symbol list is loading.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists.Cells;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public class WatchlistTabView : TabFragment<WatchlistTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.watchlist_tab_view;

        public override InflatePriority InflatePriority { get; set; } = InflatePriority.High;

        protected override void CreateBindings(
            View view, MvxFluentBindingDescriptionSet<BaseFragment<WatchlistTabViewModel>, WatchlistTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // GetWatchListRecyclerView also installs the item view holder factory, so the view
            // comes back ready for items. The header and footer factories are set right after it.
            var recyclerView = GetWatchListRecyclerView(view);
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new WatchlistHeaderRecyclerViewHolder(itemView, context));
            recyclerView.SetFooterViewHolderCreator((itemView, context) => new WatchlistFooterRecyclerViewHolder(itemView, context));

            // The header and the footer share HeaderViewModel, and both show or hide together
            // through ShowHeaderAndFooter.
            bindingSet
                .BindHeaderContext(recyclerView, vm => vm.HeaderViewModel)
                .BindItemsSource(recyclerView, vm => vm.WatchlistSymbolList.Items)
                .BindFooterContext(recyclerView, vm => vm.HeaderViewModel)
                .BindProperty(recyclerView, v => v.IsHeaderVisible, vm => vm.ShowHeaderAndFooter)
                .BindProperty(recyclerView, v => v.IsFooterVisible, vm => vm.ShowHeaderAndFooter)
                .BindVisibility(ProgressBar, vm => vm.WatchlistSymbolList.IsLoading);
        }

        private DecoratedRecyclerView GetWatchListRecyclerView(View view)
        {
            // Each item row is built as a holder that includes a spark chart. This factory is set
            // again on every call.
            DecoratedRecyclerView.SetViewHolderCreator(
                (itemView, context) => new WatchlistItemWithSparkChartRecyclerViewHolder(itemView, context));
            return DecoratedRecyclerView;
        }

        /// <summary>
        /// This is resolved by id on each access and is not cached.
        /// </summary>
        private DecoratedRecyclerView DecoratedRecyclerView
            => FindViewById<DecoratedRecyclerView>(Resource.Id.decorated_recycler_view);

        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progress_bar);
    }
}
