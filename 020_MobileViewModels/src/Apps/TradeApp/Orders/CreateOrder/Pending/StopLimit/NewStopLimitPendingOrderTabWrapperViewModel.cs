/*
 * Stands in for the stop-limit pending-order tab until the real tab exists, exposing the same
 * interface so the screen can bind before content is ready. Shared order-tab members cast Content
 * to INewOrderTabViewModel with "as". Entry price, expiry and LimitRange read Content directly.
 * Reads fall back to null, default, false or zero, and writes are ignored while Content is null.
 * CreateContent builds the real tab from a lazily resolved factory.
 */
using System;
using Common.Domain;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
	/// <summary>
	/// Wrapper (one per Create Order screen) that stands in for the stop-limit tab while the real tab is built in the
	/// background; every member forwards to Content and falls back to a default until Content
	/// exists.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IAsyncWrapper<INewStopLimitPendingOrderTabViewModel>))]
	public class NewStopLimitPendingOrderTabWrapperViewModel : AsyncWrapperBase<INewStopLimitPendingOrderTabViewModel>, INewStopLimitPendingOrderTabViewModel
	{
		/// <summary>
		/// Wrapped in Lazy so the factory itself is resolved only on the first CreateContent call.
		/// </summary>
		private readonly Lazy<IFactory<INewStopLimitPendingOrderTabViewModel>> _contentFactoryLazy;

		public NewStopLimitPendingOrderTabWrapperViewModel(Lazy<IFactory<INewStopLimitPendingOrderTabViewModel>> contentFactoryLazy,
		                                                 IMainThreadDispatcher mainThreadDispatcher)
			: base(mainThreadDispatcher)
		{
			_contentFactoryLazy = contentFactoryLazy;
		}

		/// <summary>
		/// The "as" cast gives null both when Content is not yet set and when it does not implement
		/// INewOrderTabViewModel.
		/// </summary>
		public IMobileSymbolQuotesViewModel SymbolQuotesViewModel => (Content as INewOrderTabViewModel)?.SymbolQuotesViewModel;
		public ISymbolSelectorViewModel SymbolSelectorViewModel => (Content as INewOrderTabViewModel)?.SymbolSelectorViewModel;
		public ISymbolTakeProfitViewModel TakeProfitViewModel => (Content as INewOrderTabViewModel)?.TakeProfitViewModel;
		public ISymbolStopLossViewModel StopLossViewModel => (Content as INewOrderTabViewModel)?.StopLossViewModel;

		public TradeSide TradeSide
		{
			// Yields default(TradeSide) while the tab loads, the same value as an unset side.
			get => (Content as INewOrderTabViewModel)?.TradeSide ?? default;
			set
			{
				// Writes made before Content exists are discarded, not queued, so the caller must
				// reapply them after loading.
				if (Content != null)
				{
					((INewOrderTabViewModel) Content).TradeSide = value;
				}
			}
		}

		public string Comment
		{
			get => (Content as INewOrderTabViewModel)?.Comment;
			set
			{
				if (Content != null)
				{
					((INewOrderTabViewModel) Content).Comment = value;
				}
			}
		}

		public INavigationCommand PlaceOrderCommand => (Content as INewOrderTabViewModel)?.PlaceOrderCommand;
		public IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel => (Content as INewOrderTabViewModel)?.PlaceOrderButtonDescriptionViewModel;

		public string CreateOrderButtonTitle => (Content as INewOrderTabViewModel)?.CreateOrderButtonTitle;
		public IDailyChangeValueSourceViewModel DailyChange => (Content as INewOrderTabViewModel)?.DailyChange;
		public ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel => (Content as INewOrderTabViewModel)?.SizeWithExpectedMarginViewModel;
		/// <summary>
		/// Reports false while loading, so selling appears disabled until the real tab answers.
		/// </summary>
		public bool IsSellEnabled => (Content as INewOrderTabViewModel)?.IsSellEnabled ?? false;
		public IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel => (Content as INewOrderTabViewModel)?.ChangeHighLowDescriptionViewModel;

		/// <summary>
		/// Typed on the stop-limit interface, so Content is used without a cast.
		/// </summary>
		public IEntryPriceViewModel EntryPriceViewModel => Content?.EntryPriceViewModel;
		public IPendingOrderExpiryViewModel ExpiryViewModel => Content?.ExpiryViewModel;

		/// <summary>
		/// Reads 0 until Content exists, which looks the same as a real range of 0.
		/// </summary>
		public decimal LimitRange
		{
			get => Content?.LimitRange ?? decimal.Zero;
			set
			{
				// As with the other setters, a range set before loading is lost. For example,
				// setting 2.5 while Content is null leaves the later tab at its own initial value.
				if (Content != null)
				{
					Content.LimitRange = value;
				}
			}
		}

		/// <summary>
		/// The first call resolves the factory. Each call creates a separate stop-limit tab.
		/// </summary>
		protected override INewStopLimitPendingOrderTabViewModel CreateContent()
		{
			return _contentFactoryLazy.Value.Create();
		}
	}
}
