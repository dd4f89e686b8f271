/*
 * Full-screen fragment that lists featured brokers in a two-column vertical grid, with a header
 * and a footer. CreateBindings registers separate view-holder factories for items, footer and
 * header. It then binds Brokers as the items and the view model itself as the header and footer
 * context. OnLayoutCreated installs the grid layout manager with a custom span lookup and turns
 * off nested scrolling.
 */
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Login;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Register exposes the fragment to Java under this name.
    /// </summary>
    [Register("ctrader.OpenFeaturedBrokerLiveAccountView")]
    public class OpenFeaturedBrokerLiveAccountView : BaseFullScreenFragment<IOpenFeaturedBrokerLiveAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.open_featured_broker_account_view;

        /// <summary>
        /// This accessor looks up the recycler by id each time it is used.
        /// </summary>
        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.brokers_recycler_view);

        protected override void CreateBindings(Android.Views.View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IOpenFeaturedBrokerLiveAccountViewModel>, IOpenFeaturedBrokerLiveAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each factory receives the inflated item view and a context and builds the holder for
            // its kind of row.
            DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new FeaturedBrokerRecyclerViewHolder(itemView, context));
            DecoratedRecyclerView.SetFooterViewHolderCreator((itemView, context) => new FeaturedBrokerRecyclerFooterViewHolder(itemView, context));
            DecoratedRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new FeaturedBrokerRecyclerHeaderViewHolder(itemView, context));

            bindingSet.BindItemsSource(DecoratedRecyclerView, vm => vm.Brokers)
                .BindFooterContext(DecoratedRecyclerView, vm => vm)
                .BindHeaderContext(DecoratedRecyclerView, vm => vm);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Two columns, vertical, not reversed. The span of each position comes from
            // DoubleSpanSizeForHeaderAndFooterLookup, which is handed the recycler view.
            var layoutManager = new GridLayoutManager(Context, 2, LinearLayoutManager.Vertical, false);
            layoutManager.SetSpanSizeLookup(new DoubleSpanSizeForHeaderAndFooterLookup(DecoratedRecyclerView));
            DecoratedRecyclerView.SetLayoutManager(layoutManager);

            // Turning nested scrolling off means the recycler's scrolling is not passed to a
            // nested-scrolling parent.
            DecoratedRecyclerView.NestedScrollingEnabled = false;
        }
    }
}
