/*
 * Quick-trade main tab of the symbol overview. The fragment inflates its own layout and keeps the
 * base class bindings. It then binds the card view embedded in that layout to the main card view
 * model, so the card binds its own fields against that view model.
 */
using MvvmCross.Binding.BindingContext;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab
{
    public class SymbolOverviewQuickTradeMainTabView : SymbolOverviewMainTabViewBase<SymbolOverviewQuickTradeMainTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.symbol_overview_quick_trade_main_tab_view;
        
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.High;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<SymbolOverviewQuickTradeMainTabViewModel>, SymbolOverviewQuickTradeMainTabViewModel> bindingSet)
        {
            // The base bindings are added first so the bindings the base class declares for every
            // main tab stay in the set alongside the card binding.
            base.CreateBindings(view, bindingSet);
            
            bindingSet
                .BindDataContext(SymbolOverviewQuickTradeMainCardView, model => model.SymbolOverviewMainCardViewModel);
        }
        
        /// <summary>
        /// The getter calls FindViewById on every access and caches nothing. The id must exist in
        /// the layout named by LayoutId for the card to get its context.
        /// </summary>
        private SymbolOverviewQuickTradeMainCardView SymbolOverviewQuickTradeMainCardView => FindViewById<SymbolOverviewQuickTradeMainCardView>(Resource.Id.symbol_overview_quick_trade_main_card);
    }
}
