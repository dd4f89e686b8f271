/*
 * Full-screen fragment that shows the market-depth list for a MarketDepthPageViewModel, inflated
 * from the view_market_depth layout. CreateBindings links the list to the collection view model's
 * UIThreadCollection and registers one holder factory for data rows and another for the header
 * row. It also shows a no-data label while the collection reports IsEmpty, and Localize fills in
 * that label's text.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    public class MarketDepthView : BaseFullScreenFragment<MarketDepthPageViewModel>
    {
        protected override int LayoutId { get { return Resource.Layout.view_market_depth; } }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<MarketDepthPageViewModel>,
            MarketDepthPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindItemsSource(MarketDepthCollection, vm => vm.CollectionViewModel.UIThreadCollection);

            // Each data row gets a MarketDepthItemRecyclerViewHolder, which sizes its bid and ask
            // bars from each side's volume ratio. The header row gets a separate holder that only
            // sets the column captions.
            MarketDepthCollection.SetViewHolderCreator((itemView, context) => new MarketDepthItemRecyclerViewHolder(itemView, context));
            MarketDepthCollection.SetHeaderViewHolderCreator((itemView, context) => new MarketDepthHeaderRecyclerViewHolder(itemView, context));

            // The label's visibility follows IsEmpty directly, so it appears only while the
            // collection has no rows.
            bindingSet.BindVisibility(NoAvailableData, vm => vm.CollectionViewModel.IsEmpty);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            NoAvailableData.Text = MobileStrings.NoAvailableData;
        }

        private DecoratedRecyclerView MarketDepthCollection => FindViewById<DecoratedRecyclerView>(Resource.Id.MarketDepthCollection);
        private TextView NoAvailableData => FindViewById<TextView>(Resource.Id.NoAvailableData);
    }
}
