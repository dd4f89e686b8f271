/*
 * Shows a trade-statistics card whose recycler view lists server trade statistic items. The card
 * registers a factory that builds one holder per row and then binds its Items to the list, and
 * each holder binds a row's title text to Name and its value text to All. The card title is a
 * localized string set in Localize.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.ViewModels.SymbolInfo;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Controls;
using Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics;
using MvvmCross.Binding.Droid.BindingContext;
using Strings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Register gives this view the Java class name used when a layout refers to it.
    /// </summary>
    [Register("ctrader.SymbolInfoTradeStatisticsCardView")]
    public class SymbolInfoTradeStatisticsCardView : BindableView<SymbolInfoTradeStatisticsCardView, ISymbolOverviewTradeStatisticsCardViewModel>
    {
        public SymbolInfoTradeStatisticsCardView(Context context) : base(context) {}
        public SymbolInfoTradeStatisticsCardView(Context context, IAttributeSet attrs) : base(context, attrs) {}

        protected override int LayoutId => Resource.Layout.symbol_info_trade_statistics_card_view;

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolInfoTradeStatisticsCardView, ISymbolOverviewTradeStatisticsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The recycler view is found once, and that single reference is used both for the
            // holder factory and for the items binding.
            var recyclerView = FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);
            // The factory is registered before Items is bound, so rows built for the bound items
            // are created with this holder type.
            recyclerView.SetViewHolderCreator((itemView, context) => new SymbolInfoTradeStatisticsItemViewHolderCreator(itemView, context));
            
            // Each element of Items becomes one row, and its holder binds that element.
            bindingSet.BindItemsSource(recyclerView, model => model.Items);
        }
        
        protected override void Localize()
        {
            base.Localize();
            FindViewById<TextView>(Resource.Id.cardTitleTextView).Text = Strings.TradeStatistics;
        }
    }

    /// <summary>
    /// Although its name ends in Creator, this class is the row view holder itself. The factory
    /// above calls its constructor for each row.
    /// </summary>
    public class SymbolInfoTradeStatisticsItemViewHolderCreator : BaseRecyclerViewHolder<IServerTradeStatisticItemViewModel>
    {
        public SymbolInfoTradeStatisticsItemViewHolderCreator(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IServerTradeStatisticItemViewModel>, IServerTradeStatisticItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Views are found under the given row view, and the row shows the item's Name as the
            // title and its All value as the value.
            bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.titleTextView), model => model.Name)
                .BindText(view.FindViewById<TextView>(Resource.Id.valueTextView), model => model.All);
        }
    }
}
