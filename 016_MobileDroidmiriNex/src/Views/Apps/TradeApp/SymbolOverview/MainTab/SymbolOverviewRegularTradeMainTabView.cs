/*
 * Regular-trade main tab of the symbol overview. It mirrors the quick-trade tab but uses its own
 * layout, view model and card type. After the base bindings run, the card view found in the layout
 * gets the main card view model as its data context and binds its own fields from there.
 */
using MvvmCross.Binding.BindingContext;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab
{
    public class SymbolOverviewRegularTradeMainTabView : SymbolOverviewMainTabViewBase<SymbolOverviewRegularTradeMainTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.symbol_overview_regular_trade_main_tab_view;

        public override InflatePriority InflatePriority { get; set; } = InflatePriority.High;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<SymbolOverviewRegularTradeMainTabViewModel>, SymbolOverviewRegularTradeMainTabViewModel> bindingSet)
        {
            // The base bindings are kept and this card binding is added to the same set.
            base.CreateBindings(view, bindingSet);
            
            bindingSet
                .BindDataContext(SymbolOverviewRegularTradeMainCardView, model => model.SymbolOverviewMainCardViewModel);
        }
        
        /// <summary>
        /// The card is looked up by id on each access. It must sit inside the layout named by
        /// LayoutId, or the data context binding has no target.
        /// </summary>
        private SymbolOverviewRegularTradeMainCardView SymbolOverviewRegularTradeMainCardView => FindViewById<SymbolOverviewRegularTradeMainCardView>(Resource.Id.symbol_overview_regular_trade_main_card);
    }
}
