/*
 * Shows the limit pending order tab of the order form, tying symbol picker, entry price, expiry,
 * take profit, stop loss, buy and sell buttons, comment and size controls to the tab's view model.
 * Prebind waits for the view model's Initialization task, then copies current values straight into
 * the views so the form is filled before bindings take over. CreateBindings ties the same views to
 * the same view-model members so later changes keep flowing. Every control is found by id on each
 * access, so both paths depend on the inflated layout.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Domain.Application;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.ViewModels;
using AndroidX.ConstraintLayout.Widget;
using Android.Widget;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
	public class NewLimitPendingOrderView : NewOrderTabFragmentBase<NewLimitPendingOrderTabWrapperViewModel>
	{
		protected override int LayoutId => Resource.Layout.view_new_limit_pending_order;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<NewLimitPendingOrderTabWrapperViewModel>, NewLimitPendingOrderTabWrapperViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Prebind also sets this, so the spinner adapter creates its items with
			// SymbolSelectorItemView whichever path reaches it.
			SetSymbolSelectorAdapterItemViewCreator();

			//binding

			bindingSet.BindSpinner(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);
			bindingSet.BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel);
			bindingSet.BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel);
			bindingSet.BindDataContext(SymbolTakeProfitControl, vm => vm.TakeProfitViewModel);
			bindingSet.BindDataContext(SymbolStopLossControl, vm => vm.StopLossViewModel);
			// Only the Sell button gets an Enabled binding here; none is made for the Buy button.
			_ = bindingSet.Bind(SellButton)
					.For(btn => btn.Enabled)
					.To(vm => vm.IsSellEnabled);
			// Selection comes from the single TradeSide value through opposite converters, so a
			// change of side updates both buttons together.
			_ = bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance);
			// Sell shows the Bid and Buy shows the Ask.
			_ = bindingSet.Bind(SellButton)
					.For(btn => btn.Quote)
					.To(vm => vm.SymbolQuotesViewModel.Bid);
			_ = bindingSet.Bind(BuyButton)
					.For(btn => btn.Quote)
					.To(vm => vm.SymbolQuotesViewModel.Ask);

			_ = bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance);

			bindingSet.BindText(CommentEditText, vm => vm.Comment);
			bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription);

			bindingSet.BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);
			bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);
		}

		void SetSymbolSelectorAdapterItemViewCreator()
		{
			SymbolSelector.Adapter.SetItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
		}


		protected override void Localize(View view)
		{
			base.Localize(view);

			// The header text comes from the broker-specific strings provider resolved at localize
			// time, while the comment hint comes from MobileStrings.
			SymbolSelectorHeaderTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;

			CommentEditText.Hint = MobileStrings.Comment;
		}

		/// <summary>
		/// Shared by all instances and used only to log around the initialization wait in Prebind.
		/// </summary>
		static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NewLimitPendingOrderView));

		public override bool Prebind(NewLimitPendingOrderTabWrapperViewModel viewModel)
		{
			_logger.Info("Start to wait ViewModel initialization");
			// Task.Wait blocks the calling thread until Initialization ends and rethrows a faulted
			// task's error wrapped in an AggregateException, so the view-model members read below
			// are populated first.
			viewModel.Initialization.Wait();
			_logger.Info("ViewModel initialization wait completed");
			base.Prebind(viewModel);

			// Set before ItemsSource so items created for the new source already use the custom
			// item view.
			SetSymbolSelectorAdapterItemViewCreator();
			SymbolSelector.ItemsSource = viewModel.SymbolSelectorViewModel.Symbols;
			// IndexOf returns -1 when SelectedSymbol is not in Symbols; the false argument turns
			// off the selection animation.
			SymbolSelector.SetSelection(viewModel.SymbolSelectorViewModel.Symbols.IndexOf(viewModel.SymbolSelectorViewModel.SelectedSymbol), false);

			EntryPriceControl.DataContext = viewModel.EntryPriceViewModel;
			PendingOrderExpiryControl.DataContext = viewModel.ExpiryViewModel;
			SymbolTakeProfitControl.DataContext = viewModel.TakeProfitViewModel;
			SymbolStopLossControl.DataContext = viewModel.StopLossViewModel;

			SellButton.Quote = viewModel.SymbolQuotesViewModel.Bid;
			SellButton.Enabled = viewModel.IsSellEnabled;
			// Same converters as the bindings, applied by hand so the first frame matches the
			// bound state.
			SellButton.IsSelected = TradeSideSellToTrueBuyToFalseConverter.Instance.Convert(viewModel.TradeSide);

			BuyButton.Quote = viewModel.SymbolQuotesViewModel.Ask;
			BuyButton.IsSelected = TradeSideBuyToTrueSellToFalseConverter.Instance.Convert(viewModel.TradeSide);

			BidAskTextView.Text = viewModel.SymbolQuotesViewModel.BidAskDescription;
			CommentEditText.Text = viewModel.Comment;
			ChangeHighLowTextView.Text = viewModel.ChangeHighLowDescriptionViewModel.Value;
			SizeWithExpectedMarginControl.DataContext = viewModel.SizeWithExpectedMarginViewModel;

			return true;
		}

		/// <summary>
		/// Each accessor below calls FindViewById on the fragment's View every time it is read, so
		/// it returns null before the view exists or when the id is absent from the layout.
		/// </summary>
		BindableSpinner SymbolSelector => View.FindViewById<BindableSpinner>(Resource.Id.symbolSelector);

		EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.entryPriceControl);

		PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(Resource.Id.pendingOrderExpiryControl);

		SymbolTakeProfitControl SymbolTakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.symbolTakeProfitControl);

		SymbolStopLossControl SymbolStopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.symbolStopLossControl);

		SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.sellButton);

		BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.buyButton);

		DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.createOrderCommentEditText);

		TextView BidAskTextView => View.FindViewById<TextView>(Resource.Id.bidAskTextView);

		TextView ChangeHighLowTextView => View.FindViewById<TextView>(Resource.Id.changeHighLowTextView);

		SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.sizeWithExpectedMarginControl);

		TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.symbolSelectorHeaderTextView);

		/// <summary>
		/// Overrides the base class's place-order button with this layout's ConstraintLayout.
		/// </summary>
		protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.placeOrderButton);
	}
}
