/*
 * Renders the quick-trade controls: a sell button that shows the bid, a buy button that shows the
 * ask, each with its trend direction, and a size control. Prebind copies the quote values, the
 * enabled state and the click handlers from the view model straight onto the buttons, and keeps
 * the click listeners it creates in fields. CreateBindings disposes those listeners and replaces
 * them with command bindings, and detaching from the window disposes them as well. Child views are
 * not cached, so each property access repeats FindViewById.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [Register("ctrader.SymbolTradeViewQuickTradeButtonsContentView")]
    public class SymbolTradeViewQuickTradeButtonsContentView : BindableConstraintView<SymbolTradeViewQuickTradeButtonsContentView, ISymbolQuickTradeViewModel>
    {
        /// <summary>
        /// One static logger is shared by all instances of this view.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SymbolTradeViewQuickTradeButtonsContentView));

        /// <summary>
        /// These hold the listeners returned by PrebindClick only so they can be disposed later.
        /// They are null once disposed.
        /// </summary>
        private ViewClickListener _sellButtonClickListener;
        private ViewClickListener _buyButtonClickListener;

        [UsedImplicitly]
        public SymbolTradeViewQuickTradeButtonsContentView(Context context) : base(context)
        {
        }

        public SymbolTradeViewQuickTradeButtonsContentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.layout_symbol_trade_quick_buttons_content_view;

        public override bool Prebind(ISymbolQuickTradeViewModel viewModel)
        {
            base.Prebind(viewModel);

            _logger.Info($"CTXM-5546 {nameof(Prebind)} got {viewModel}");
            // Quotes are copied only when QuotesViewModel is present. Otherwise the buttons keep
            // whatever quote and direction they already had.
            if (viewModel.QuotesViewModel != null)
            {
                QuickTradeSellButton.TrendDirection = viewModel.QuotesViewModel.BidDirection;
                QuickTradeSellButton.Quote = viewModel.QuotesViewModel.Bid;

                QuickTradeBuyButton.TrendDirection = viewModel.QuotesViewModel.AskDirection;
                QuickTradeBuyButton.Quote = viewModel.QuotesViewModel.Ask;
            }
            _logger.Info($"CTXM-5546 {nameof(Prebind)} after set Buttons Properties and {viewModel}!=null");
            // Enabled is taken from CanExecute once, when Prebind runs.
            QuickTradeSellButton.Enabled = viewModel.SellCommand.CanExecute();
            QuickTradeBuyButton.Enabled = viewModel.BuyCommand.CanExecute();
            _logger.Info($"CTXM-5546 {nameof(Prebind)} after set Buttons Commands and {viewModel}!=null and {viewModel.SellCommand}!=null");
            _sellButtonClickListener = QuickTradeSellButton.PrebindClick(viewModel.SellCommand);
            _buyButtonClickListener = QuickTradeBuyButton.PrebindClick(viewModel.BuyCommand);
            _logger.Info($"CTXM-5546 {nameof(Prebind)} after Prebind Clicks and {viewModel}!=null");

            QuickTradeSizeControl.DataContext = viewModel.SizeViewModel;

            return true;
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolTradeViewQuickTradeButtonsContentView, ISymbolQuickTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Drops the listeners Prebind attached, so each button's clicks go through the
            // BindClick binding below instead of through the listener from Prebind.
            DisposeClickListeners();

            // Sell takes the bid and buy takes the ask. A 1.1000/1.1002 quote puts 1.1000 on the
            // sell button and 1.1002 on the buy button.
            bindingSet.BindOneWay(QuickTradeSellButton, (v, value) => v.TrendDirection = value, vm => vm.QuotesViewModel.BidDirection)
                .BindOneWay(QuickTradeSellButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Bid)
                .BindClick(QuickTradeSellButton, vm => vm.SellCommand);

            bindingSet.BindOneWay(QuickTradeBuyButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Ask)
                .BindOneWay(QuickTradeBuyButton, (v, value) => v.TrendDirection = value, vm => vm.QuotesViewModel.AskDirection)
                .BindClick(QuickTradeBuyButton, vm => vm.BuyCommand);

            bindingSet.BindDataContext(QuickTradeSizeControl, vm => vm.SizeViewModel);
            // AllowEdit is bound separately from the size control's own data context, so this view
            // model can switch editing off.
            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.AllowEdit = value, vm => vm.AllowEdit);
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            // The listeners are disposed before the base call, so they do not outlive the window
            // attachment.
            DisposeClickListeners();
            base.OnLayoutDetachedFromWindow();
        }

        private void DisposeClickListeners()
        {
            _sellButtonClickListener?.Dispose();
            _sellButtonClickListener = null;

            _buyButtonClickListener?.Dispose();
            _buyButtonClickListener = null;
        }

        #region View Components

        private QuickTradeButton QuickTradeSellButton => FindViewById<QuickTradeButton>(Resource.Id.SymbolQuickTradeButtonSell);
        private QuickTradeButton QuickTradeBuyButton => FindViewById<QuickTradeButton>(Resource.Id.SymbolQuickTradeButtonBuy);
        private QuickTradeSizeControl QuickTradeSizeControl => FindViewById<QuickTradeSizeControl>(Resource.Id.SymbolQuickTradeSizeControl);

        #endregion
    }
}
