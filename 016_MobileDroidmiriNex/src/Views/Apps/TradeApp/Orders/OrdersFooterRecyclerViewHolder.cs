/*
 * Footer row of the orders list: a cancel-all button wired to the tab view model's command, with
 * the footer shown or collapsed by a flag.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Button = Android.Widget.Button;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;

public class OrdersFooterRecyclerViewHolder : BaseRecyclerViewHolder<OrdersTabViewModelBase>
{
    public OrdersFooterRecyclerViewHolder(View itemView, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }

    private Button CancelAllButton => FindViewById<Button>(Resource.Id.cancelAll);
    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<OrdersTabViewModelBase>, OrdersTabViewModelBase> bindingSet)
    {
        // The visibility binding targets the whole footer view, not just the button, so when
        // IsCancelAllVisible is false the entire row is Gone and takes no space.
        bindingSet.BindClick(CancelAllButton, vm => vm.CancelAllCommand).
                         BindVisibility(view, vm => vm.IsCancelAllVisible, converter: VisibilityConverter.TrueToVisibleFalseToGoneConverter);
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        // The label is set in code after the base class has run its own localization.
        CancelAllButton.Text = MobileStrings.CancelAll;
    }
}
