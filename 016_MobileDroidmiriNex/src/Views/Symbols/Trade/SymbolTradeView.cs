/*
 * Composes a symbol trade panel from a header view and a buttons container, giving each the
 * matching child view model from an ISymbolTradeWithInfoViewModel. It also shows a localized
 * Advanced link whose clickable area runs the command that navigates to the new-order screen.
 * Child lookups are not cached, so each property access calls FindViewById again.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [Register("ctrader.SymbolTradeView")]
    public class SymbolTradeView : BindableConstraintView<SymbolTradeView, ISymbolTradeWithInfoViewModel>
    {
        [UsedImplicitly]
        public SymbolTradeView(Context context) : base(context)
        {
        }

        public SymbolTradeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.layout_symbol_trade_view;

        #region View Components

        private SymbolTradeButtonsContainer SymbolTradeButtonsContainer => FindViewById<SymbolTradeButtonsContainer>(Resource.Id.SymbolTradeButtonsContainer);
        private SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<SymbolTradeHeaderView>(Resource.Id.SymbolTradeHeader);
        private TextView AdvancedTextView => FindViewById<TextView>(Resource.Id.TradeAdvanced);
        /// <summary>
        /// Clicks are bound on this separate area, not on the Advanced text itself.
        /// </summary>
        private Android.Views.View AdvancedTextClickableArea => FindViewById<Android.Views.View>(Resource.Id.TradeAdvancedClickableArea);

        #endregion

        public override bool Prebind(ISymbolTradeWithInfoViewModel viewModel)
        {
            base.Prebind(viewModel);

            SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
            // Assigning DataContext here gives the children their view models before the bindings
            // below take over the same assignment.
            SymbolTradeButtonsContainer.DataContext = viewModel.TradeViewModel;

            return true;
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolTradeView, ISymbolTradeWithInfoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(SymbolTradeHeaderView, vm => vm.SymbolTradeHeaderViewModel)
                .BindDataContext(SymbolTradeButtonsContainer, vm => vm.TradeViewModel);

            bindingSet.BindClick(AdvancedTextClickableArea, vm => vm.NavigateToNewOrderScreenCommand);
        }

        protected override void Localize()
        {
            base.Localize();
            // The label text comes from the MobileStrings resources and is set each time Localize
            // runs.
            AdvancedTextView.Text = MobileStrings.Advanced;
        }
    }
}
