/*
 * Shows a quick-trade card that hosts a symbol trade header and a set of quick-trade buttons, each
 * with its own view model taken from the card's view model. Prebind copies the two child view
 * models onto the child views directly, and CreateBindings binds the same two properties so that
 * later changes on the card's view model replace the children's data contexts.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    /// <summary>
    /// Register sets the Java class name the Android runtime uses for this view, for example when a
    /// layout refers to it.
    /// </summary>
    [Register("ctrader.SymbolOverviewQuickTradeMainCardView")]
    public class SymbolOverviewQuickTradeMainCardView : BindableView<SymbolOverviewQuickTradeMainCardView, ISymbolOverviewQuickTradeMainCardViewModel>
    {
        /// <summary>
        /// UsedImplicitly tells JetBrains analysis that this constructor counts as used even though
        /// no code here calls it.
        /// </summary>
        [UsedImplicitly]
        public SymbolOverviewQuickTradeMainCardView(Context context) : base(context) {}
        /// <summary>
        /// Layout inflation calls this overload, passing the attributes declared in XML.
        /// </summary>
        public SymbolOverviewQuickTradeMainCardView(Context context, IAttributeSet attrs) : base(context, attrs) {}
        protected override int LayoutId => Resource.Layout.symbol_overview_quick_trade_card_view;

        /// <summary>
        /// Assigns the two child data contexts right away from the given view model, so the
        /// children already hold their view models without waiting for the bindings below.
        /// </summary>
        public override bool Prebind(ISymbolOverviewQuickTradeMainCardViewModel viewModel)
        {
            base.Prebind(viewModel);
            SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
            QuickTradeButtons.DataContext = viewModel.TradeViewModel;
            
            return true;
        }
        
        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolOverviewQuickTradeMainCardView, ISymbolOverviewQuickTradeMainCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Keeps each child view's data context bound to the matching card property, so a
            // replaced sub view model reaches the child.
            bindingSet.BindDataContext(SymbolTradeHeaderView, vm => vm.SymbolTradeHeaderViewModel)
                .BindDataContext(QuickTradeButtons, vm => vm.TradeViewModel);
        }

        /// <summary>
        /// Both child lookups run FindViewById on every access and are not cached.
        /// </summary>
        private SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<SymbolTradeHeaderView>(Resource.Id.symbolTradeHeaderView);
        private SymbolTradeViewQuickTradeButtonsContentView QuickTradeButtons => FindViewById<SymbolTradeViewQuickTradeButtonsContentView>(Resource.Id.quickTradeButtons);
    }
}
