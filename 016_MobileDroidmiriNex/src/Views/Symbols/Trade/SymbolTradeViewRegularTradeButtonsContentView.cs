/*
 * Renders the regular trade controls: a sell button that shows the bid and a buy button that shows
 * the ask, each with a trend direction, all read from SymbolInfoViewModel. Prebind sets the
 * quotes, the enabled state and the click listeners directly. CreateBindings disposes those
 * listeners and binds the same values and commands instead, and detaching from the window disposes
 * any listeners that are left. The two buttons are looked up once and cached in fields.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [Register("ctrader.SymbolTradeViewRegularTradeButtonsContentView")]
    public class SymbolTradeViewRegularTradeButtonsContentView : BindableView<SymbolTradeViewRegularTradeButtonsContentView, ISymbolRegularTradeViewModel>
    {
        /// <summary>
        /// These are cached button lookups, filled on first access through SellButton and
        /// BuyButton.
        /// </summary>
        private TradeButtonBase _sellButton;
        private TradeButtonBase _buyButton;
        private ViewClickListener _sellButtonClickListener;
        private ViewClickListener _buyButtonClickListener;

        [UsedImplicitly]
        public SymbolTradeViewRegularTradeButtonsContentView(Context context) : base(context)
        {
        }

        public SymbolTradeViewRegularTradeButtonsContentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.layout_symbol_trade_regular_buttons_content_view;

        public override bool Prebind(ISymbolRegularTradeViewModel viewModel)
        {
            base.Prebind(viewModel);

            SellButton.TrendDirection = viewModel.SymbolInfoViewModel.BidDirection;
            SellButton.Quote = viewModel.SymbolInfoViewModel.Bid;

            BuyButton.TrendDirection = viewModel.SymbolInfoViewModel.AskDirection;
            BuyButton.Quote = viewModel.SymbolInfoViewModel.Ask;

            // Enabled is taken from CanExecute once, when Prebind runs.
            SellButton.Enabled = viewModel.SellCommand.CanExecute();
            BuyButton.Enabled = viewModel.BuyCommand.CanExecute();

            // The listeners are kept so that CreateBindings or window detach can dispose them.
            _sellButtonClickListener = SellButton.PrebindClick(viewModel.SellCommand);
            _buyButtonClickListener = BuyButton.PrebindClick(viewModel.BuyCommand);

            return true;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeViewRegularTradeButtonsContentView, ISymbolRegularTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Removes the Prebind listeners first, so each button's clicks are handled only by the
            // BindClick binding below.
            DisposeClickListeners();

            // The bid drives the sell button and the ask drives the buy button. A 1.2500/1.2503
            // quote shows 1.2500 on sell and 1.2503 on buy.
            bindingSet.BindOneWay(SellButton, (v, value) => v.Quote = value, vm => vm.SymbolInfoViewModel.Bid)
                .BindOneWay(SellButton, (v, value) => v.TrendDirection = value, vm => vm.SymbolInfoViewModel.BidDirection)
                .BindClick(SellButton, vm => vm.SellCommand);

            bindingSet.BindOneWay(BuyButton, (v, value) => v.Quote = value, vm => vm.SymbolInfoViewModel.Ask)
                .BindOneWay(BuyButton, (v, value) => v.TrendDirection = value, vm => vm.SymbolInfoViewModel.AskDirection)
                .BindClick(BuyButton, vm => vm.BuyCommand);
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            DisposeClickListeners();
            base.OnLayoutDetachedFromWindow();
        }

        private void DisposeClickListeners()
        {
            // Null-conditional disposal lets this run more than once, for example from
            // CreateBindings and again on detach. The fields are cleared, so a second call does
            // nothing.
            _sellButtonClickListener?.Dispose();
            _sellButtonClickListener = null;

            _buyButtonClickListener?.Dispose();
            _buyButtonClickListener = null;
        }

        #region View Components

        private TradeButtonBase SellButton => _sellButton ?? (_sellButton = FindViewById<TradeButtonBase>(Resource.Id.SymbolTradeButtonSell));
        private TradeButtonBase BuyButton => _buyButton ?? (_buyButton = FindViewById<TradeButtonBase>(Resource.Id.SymbolTradeButtonBuy));

        #endregion
    }
}
