/*
 * A symbol overview card that hands two parts of its view model to child views: a trade header and
 * a set of regular trade buttons. Prebind sets both child DataContexts directly as soon as a view
 * model is supplied. CreateBindings then binds the same two paths, so the children also follow
 * those properties through the binding set.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    /// <summary>
    /// Register gives the class a fixed Java-side name, which layout XML can use to refer to it.
    /// </summary>
    [Register("ctrader.SymbolOverviewRegularTradeMainCardView")]
    public class SymbolOverviewRegularTradeMainCardView : BindableView<SymbolOverviewRegularTradeMainCardView, ISymbolOverviewRegularTradeMainCardViewModel>
    {
        /// <summary>
        /// UsedImplicitly marks this constructor as called from outside user code, so analyzers do
        /// not report it as unused.
        /// </summary>
        [UsedImplicitly]
        public SymbolOverviewRegularTradeMainCardView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Android calls this constructor, the one that takes attributes, when it inflates the view
        /// from layout XML.
        /// </summary>
        public SymbolOverviewRegularTradeMainCardView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.v_SymbolOverviewMainCardView;

        /// <summary>
        /// The children get their contexts here, before the bindings in CreateBindings are applied.
        /// The method returns true after both assignments; the base class defines what that value
        /// means.
        /// </summary>
        public override bool Prebind(ISymbolOverviewRegularTradeMainCardViewModel viewModel)
        {
            base.Prebind(viewModel);

            SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
            TradeButtons.DataContext = viewModel.TradeViewModel;

            return true;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolOverviewRegularTradeMainCardView, ISymbolOverviewRegularTradeMainCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(SymbolTradeHeaderView,
                vm => vm.SymbolTradeHeaderViewModel).BindDataContext(
                TradeButtons,
                vm => vm.TradeViewModel);
        }

        private Symbols.Trade.SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<Symbols.Trade.SymbolTradeHeaderView>(Resource.Id.symbolTradeHeaderView);
        private Symbols.Trade.SymbolTradeViewRegularTradeButtonsContentView TradeButtons => FindViewById<Symbols.Trade.SymbolTradeViewRegularTradeButtonsContentView>(Resource.Id.tradeButtons);
    }
}
