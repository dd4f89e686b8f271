/*
 * Shared fragment for orders tabs. It inflates the orders layout and plugs header, item and footer
 * holders into one recycler view. It binds that view and a loading indicator to the tab view
 * model.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;

public abstract class OrdersTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, IOrdersTabViewModel
{
    protected override int LayoutId => Resource.Layout.FragmentOrders;

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
    {
        // Base bindings are added first, so this method only extends the set.
        base.CreateBindings(view, bindingSet);

        var decoratedRecyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);
        decoratedRecyclerView.SetViewHolderCreator((itemView, context) => new OrdersRecyclerViewHolder(itemView, context));
        decoratedRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new OrdersHeaderRecyclerViewHolder(itemView, context));
        decoratedRecyclerView.SetFooterViewHolderCreator((itemView, context) => new OrdersFooterRecyclerViewHolder(itemView, context));

        // Header and footer receive the whole view model as their context, which is why the footer
        // holder is typed on the orders view model rather than on an item.
        bindingSet.BindHeaderContext(decoratedRecyclerView, vm => vm).
                         BindItemsSource(decoratedRecyclerView, vm => vm.Items).
                         BindFooterContext(decoratedRecyclerView, vm => vm);

        // Shows the refresh indicator while the loading status view model reports IsLoading.
        bindingSet.BindVisibility(view.FindViewById(Resource.Id.refreshLoadingIndicator), vm => vm.LoadingStatusViewModel.IsLoading);
    }
}
