/*
 * Fills in the column titles of the orders list header row. The symbol title comes from the
 * broker-specific string provider, and the other titles come from MobileStrings. The entry-time
 * column is optional in the layout.
 */
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Domain.Application;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class OrdersHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IOrdersTabViewModel>
    {
        public OrdersHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The symbol column title is resolved per broker through RootResolver, while the other
            // titles are fixed localized strings.
            view.FindViewById<Android.Widget.TextView>(Resource.Id.TextViewOrdersSymbol).Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            view.FindViewById<Android.Widget.TextView>(Resource.Id.TextViewOrdersSize).Text = MobileStrings.Size;
            view.FindViewById<Android.Widget.TextView>(Resource.Id.TextViewOrdersSide).Text = MobileStrings.Side;
            view.FindViewById<Android.Widget.TextView>(Resource.Id.TextViewOrdersDistance).Text = MobileStrings.Distance;
            // Some layouts for this header have no entry-time column. FindViewById then returns
            // null, and the title is skipped.
            var entryTime = view.FindViewById<Android.Widget.TextView>(Resource.Id.TextViewOrdersEntryTime);
            if (entryTime != null)
                entryTime.Text = MobileStrings.EntryTime;
        }
    }
}
