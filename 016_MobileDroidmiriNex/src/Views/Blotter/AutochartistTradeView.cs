/*
 * Shows a one-sided trade panel: a size control bound to the view model's size sub-model, plus a
 * buy and a sell button. Each button is wired to its own command, to the shared tap-trade mode and
 * to one side of the quote (sell to Bid, buy to Ask). Each button's visibility is bound to the
 * view model's TradeSide through a converter given that button's side, so which button shows
 * follows TradeSide. The buttons' own TradeSide is set once in ApplyStyles, apart from the
 * bindings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection;
using Mobile.ViewModels.Blotter.Items.Autochartist.Trade;
using Common.Domain;

namespace Mobile.Droid.miriNex.Views.Blotter
{
	[Register("ctrader.AutochartistTradeView")]
	public class AutochartistTradeView : BindableConstraintView<AutochartistTradeView, IAutochartistTradeViewModel>
	{
		public AutochartistTradeView(Context context) : base(context)
		{
		}

		public AutochartistTradeView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

		protected override int LayoutId => Resource.Layout.controls_autochartist_trade;

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<AutochartistTradeView, IAutochartistTradeViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			
			// The size control gets SizeViewModel as its whole data context, so its inner bindings
			// resolve against that sub-model rather than against this view's model.
			bindingSet.BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModel);

			bindingSet.BindClick(SellButton, vm => vm.SellCommand)
				.BindProperty(SellButton, v => v.TapTradeMode, vm => vm.TapTradeMode)
				.BindProperty(SellButton, btn => btn.Quote, vm => vm.QuotesViewModel.Bid)
				.BindVisibility(
					SellButton,
					vm => vm.TradeSide,
					EqualToVisibleNotEqualToGoneConverter.Instance,
					TradeSide.Sell);

			bindingSet.BindClick(BuyButton, vm => vm.BuyCommand)
				.BindProperty(BuyButton, v => v.TapTradeMode, vm => vm.TapTradeMode)
				.BindProperty(BuyButton, btn => btn.Quote, vm => vm.QuotesViewModel.Ask)
				.BindVisibility(
					BuyButton,
					vm => vm.TradeSide,
					EqualToVisibleNotEqualToGoneConverter.Instance,
					TradeSide.Buy);
		}

		protected override void ApplyStyles()
		{
			base.ApplyStyles();

			// Each button is told its side directly; this is a fixed property, not a binding, so
			// it does not follow later changes to vm.TradeSide.
			BuyButton.TradeSide = TradeSide.Buy;
			SellButton.TradeSide = TradeSide.Sell;
		}

		/// <summary>
		/// These three properties look up their views by id on every access rather than caching a
		/// reference.
		/// </summary>
		private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.size_control_with_header);

		private TradeButtonWithoutTrendDirection BuyButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.autochartist_trade_buy_button);

		private TradeButtonWithoutTrendDirection SellButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.autochartist_trade_sell_button);
	}
}
