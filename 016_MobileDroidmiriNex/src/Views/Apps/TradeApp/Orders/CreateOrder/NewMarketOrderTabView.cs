/*
 * Renders the market-order tab for NewMarketOrderTabWrapperViewModel by connecting a symbol
 * spinner, take-profit, stop-loss and size controls, a comment field, sell/buy buttons, info texts
 * and a market range control to that view model. Prebind waits for the view model to finish
 * initializing and copies its current values straight onto the widgets. CreateBindings then ties
 * the same widgets to the same view-model paths through MvvmCross, so later changes keep flowing.
 * Localize fills the static header and hint texts. Every widget property looks up its view again
 * on each access, so none of them can be used before View exists.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
	/// <summary>
	/// The layout id and place-order button are supplied as overrides; everything else here is
	/// specific to market orders.
	/// </summary>
	public class NewMarketOrderTabView : NewMarketOrderTabViewBase<NewMarketOrderTabWrapperViewModel>
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("NewMarketOrderTabView");

		protected override int LayoutId => Resource.Layout.NewMarketOrderFragmentView;

		/// <summary>
		/// Each access runs FindViewById again rather than caching, so the result always reflects
		/// the current View.
		/// </summary>
		private BindableSpinner SymbolSelectorSpinner => View.FindViewById<BindableSpinner>(Resource.Id.NewMarketOrderFragmentSymbolSelectorSpinner);

		private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.NewMarketOrderFragmentSell);

		private SizeWithExpectedMarginControl SizeWithExpectedMarginControl =>
			View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.NewMarketOrderTabViewSizeWithExpectedMarginControl);

		private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.NewMarketOrderFragmentBuy);

		private SymbolTakeProfitControl SymbolTakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.NewMarketOrderFragmentSymbolTakeProfitControl);

		private SymbolStopLossControl SymbolStopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.NewMarketOrderFragmentSymbolStopLossControl);

		private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.NewMarketOrderFragmentCommentEditText);

		private TextView ButtonsSubtitleTextView => View.FindViewById<TextView>(Resource.Id.NewMarketOrderFragmentSellBuySubtitleTextView);
		private LinearLayout TabInfoMessage => View.FindViewById<LinearLayout>(Resource.Id.NewMarketOrderFragmentTabInfoMessage);
		private TextView TabInfoMessageTextView => View.FindViewById<TextView>(Resource.Id.NewMarketOrderFragmentTabInfoMessageTextView);

		private MarketRangeControl RangeControl => View.FindViewById<MarketRangeControl>(Resource.Id.marketRangeControl);

		private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.NewMarketOrderFragmentSymbolSelectorHeaderTextView);

		protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.NewMarketOrderFragmentPlaceButton);

		/// <summary>
		/// Each binding here reads the same view-model path that Prebind copies by hand, so the two
		/// methods must be changed together.
		/// </summary>
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<NewMarketOrderTabWrapperViewModel>, NewMarketOrderTabWrapperViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Installs the item view creator on the spinner's adapter before the spinner's items
			// are bound.
			SetSymbolSelectorAdapterItemViewCreator();

			bindingSet.BindSpinner(SymbolSelectorSpinner, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);

			bindingSet.BindDataContext(SymbolTakeProfitControl, vm => vm.TakeProfitViewModel);

			bindingSet.BindDataContext(SymbolStopLossControl, vm => vm.StopLossViewModel);

			bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);

			bindingSet.BindText(CommentEditText, vm => vm.Comment);

			// The sell button shows the bid and the buy button shows the ask. Only the sell
			// button's Enabled is bound, to IsSellEnabled.
			bindingSet.Bind(SellButton).For(btn => btn.Quote).To(vm => vm.SymbolQuotesViewModel.Bid);
			bindingSet.Bind(SellButton).For(btn => btn.Enabled).To(vm => vm.IsSellEnabled);
			// Both buttons bind IsSelected two-way to the same TradeSide through opposite
			// converters: a Sell value selects the sell button, a Buy value selects the buy
			// button, and tapping a button writes its side back to the view model.
			bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance, MvxBindingMode.TwoWay);

			bindingSet.Bind(BuyButton).For(btn => btn.Quote).To(vm => vm.SymbolQuotesViewModel.Ask);
			bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance, MvxBindingMode.TwoWay);

			bindingSet.BindText(ButtonsSubtitleTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);

			// The info panel is gone when TabInfoMessage is null or empty and visible otherwise,
			// and the text view inside it shows the same string.
			bindingSet.BindVisibility(TabInfoMessage, vm => vm.TabInfoMessage, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
			bindingSet.BindText(TabInfoMessageTextView, vm => vm.TabInfoMessage);

			// The range control gets the market range view model as its data context, and its
			// visibility follows IsMarketRangeVisible.
			bindingSet.BindDataContext(RangeControl, vm => vm.MarketRangeViewModel).BindVisibility(RangeControl, vm => vm.IsMarketRangeVisible);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			// The symbol header comes from a broker-specific strings provider resolved at call
			// time, while the comment hint uses a shared localized string.
			SymbolSelectorHeaderTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
			CommentEditText.Hint = MobileStrings.Comment;
		}

		/// <summary>
		/// Fills the widgets directly from the view model and returns true.
		/// </summary>
		public override bool Prebind(NewMarketOrderTabWrapperViewModel viewModel)
		{
			_logger.Info("Start to wait ViewModel initialization");
			// Blocks the calling thread until the view model's Initialization task completes, so
			// every property read below sees initialized data.
			viewModel.Initialization.Wait();
			_logger.Info("ViewModel initialization wait completed");

			base.Prebind(viewModel);

			SetSymbolSelectorAdapterItemViewCreator();

			SymbolSelectorSpinner.ItemsSource = viewModel.SymbolSelectorViewModel.Symbols;
			// Selects the current symbol by its position in Symbols, with no animation.
			SymbolSelectorSpinner.SetSelection(viewModel.SymbolSelectorViewModel.Symbols.IndexOf(viewModel.SymbolSelectorViewModel.SelectedSymbol), false);

			SymbolTakeProfitControl.DataContext = viewModel.TakeProfitViewModel;
			SymbolStopLossControl.DataContext = viewModel.StopLossViewModel;
			SizeWithExpectedMarginControl.DataContext = viewModel.SizeWithExpectedMarginViewModel;

			CommentEditText.Text = viewModel.Comment;

			SellButton.Quote = viewModel.SymbolQuotesViewModel.Bid;
			SellButton.Enabled = viewModel.IsSellEnabled;

			// Applies the same converters the bindings use, called by hand with the current
			// culture, so the first state on screen matches what the bindings later produce.
			SellButton.IsSelected = (bool) TradeSideSellToTrueBuyToFalseConverter.Instance.Convert(viewModel.TradeSide, typeof(bool), null, System.Globalization.CultureInfo.CurrentCulture);

			BuyButton.Quote = viewModel.SymbolQuotesViewModel.Ask;
			BuyButton.IsSelected = (bool) TradeSideBuyToTrueSellToFalseConverter.Instance.Convert(viewModel.TradeSide, typeof(bool), null, System.Globalization.CultureInfo.CurrentCulture);

			ButtonsSubtitleTextView.Text = viewModel.ChangeHighLowDescriptionViewModel.Value;

			// Visibility here uses a null-to-gone converter on TabInfoMessage.
			TabInfoMessage.Visibility = (ViewStates) NullToGoneNotNullToVisibleConverter.Instance.Convert(viewModel.TabInfoMessage, typeof(ViewStates), null, System.Globalization.CultureInfo.CurrentCulture);
			TabInfoMessageTextView.Text = viewModel.TabInfoMessage;

			RangeControl.DataContext = viewModel.MarketRangeViewModel;

			return true;
		}

		/// <summary>
		/// Called from both Prebind and CreateBindings, so the spinner's item views are built the
		/// same way whichever path fills it.
		/// </summary>
		private void SetSymbolSelectorAdapterItemViewCreator()
		{
			SymbolSelectorSpinner.Adapter.SetItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
		}
	}
}
