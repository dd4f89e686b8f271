/*
 * Binds one row of the orders list to an IOrderViewModel: symbol name, size, a side/order-type
 * icon, distance, symbol status icon and an optional entry time. Tapping the cancel icon runs the
 * order's cancel command, and tapping anywhere else on the row runs its modify command.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class OrdersRecyclerViewHolder : BaseRecyclerViewHolder<IOrderViewModel>
    {
        public OrdersRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IOrderViewModel>, IOrderViewModel> bindingSet)
        {
            var textViewOrderSymbolName = view.FindViewById<Android.Widget.TextView>(Resource.Id.TextViewOrdersSymbolName);
            bindingSet.BindText(textViewOrderSymbolName, vm => vm.SymbolName);

            var textViewOrderSize = view.FindViewById<Android.Widget.TextView>(Resource.Id.TextViewOrdersSize);
            // Size is taken from FormattedSize.Value, so the view model supplies the text already
            // formatted.
            bindingSet.BindText(textViewOrderSize, vm => vm.FormattedSize.Value);

            var imageViewDirection = view.FindViewById<Android.Widget.ImageView>(Resource.Id.ImageViewOrdersDirection);
            // The icon is chosen from the combined trade side and order type. The converter turns
            // it into an image resource id.
            bindingSet.BindImageResourceFromId(imageViewDirection, vm => vm.TradeSideAndOrderType, TradeSideAndOrderTypeToImageIdConverter.Instance);

            var textViewDistance = view.FindViewById<Android.Widget.TextView>(Resource.Id.TextViewOrdersDistance);
            // Distance goes through ValueToFormattedStringOrDashConverter with the pattern
            // "{0:n1}". With that pattern, a distance of 12.34 is written with one decimal as
            // 12.3.
            bindingSet.BindText(textViewDistance, vm => vm.Distance, ValueToFormattedStringOrDashConverter.Instance, "{0:n1}");

            var imageViewStatus = view.FindViewById<Android.Widget.ImageView>(Resource.Id.ImageViewOrdersSymbolStatus);
            // The status icon follows SymbolStatus.Value.SymbolState, mapped to a drawable id by
            // SymbolStateToImageIdConverter.
            bindingSet.BindImageResourceFromId(imageViewStatus, vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance);

            var entryTime = view.FindViewById<Android.Widget.TextView>(Resource.Id.TextViewOrdersEntryTime);
            // Only layouts that contain the entry-time view get this binding. The pattern renders
            // 24-hour time followed by day.month.year.
            if (entryTime != null)
                bindingSet.BindText(entryTime, vm => vm.OpenTime.Value, ValueToFormattedStringOrDashConverter.Instance, "{0:HH:mm dd.MM.yyyy}");

            var cancelOrderCommand = view.FindViewById<Android.Widget.ImageView>(Resource.Id.ImageViewCancelOrder);
            bindingSet.BindClick(cancelOrderCommand, vm => vm.CancelOrderCommand);
            // The click binding is set on the row's root view, so a tap anywhere on the row opens
            // modification. The cancel icon above has its own command.
            bindingSet.BindClick(view, vm => vm.ModifyPendingOrderCommand);
        }
    }
}
