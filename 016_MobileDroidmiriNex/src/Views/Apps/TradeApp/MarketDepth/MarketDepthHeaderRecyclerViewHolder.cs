/*
 * Row holder for the market-depth list header. It binds no data and only sets the four column
 * captions when Localize runs: volume and price for the bid side, then price and volume for the
 * ask side. Each caption view is looked up by resource id on every access rather than being kept
 * in a field.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.LocalizedStrings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    public class MarketDepthHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IMarketDepthItemViewModel>
    {
        public MarketDepthHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Both volume columns use the same string, so only the price columns tell the user
            // which side a column belongs to.
            BidVolumeHeader.Text = MobileStrings.Volume;
            BidPriceHeader.Text = MobileStrings.Bid;
            AskPriceHeader.Text = MobileStrings.Ask;
            AskVolumeHeader.Text = MobileStrings.Volume;
        }

        private TextView BidVolumeHeader => FindViewById<TextView>(Resource.Id.BidVolumeHeader);
        private TextView BidPriceHeader => FindViewById<TextView>(Resource.Id.BidPriceHeader);
        private TextView AskPriceHeader => FindViewById<TextView>(Resource.Id.AskPriceHeader);
        private TextView AskVolumeHeader => FindViewById<TextView>(Resource.Id.AskVolumeHeader);
    }
}
