/*
 * Stands in for the limit pending-order tab until the real tab exists, exposing the same interface
 * so the screen can bind to it early. Most members cast Content to INewOrderTabViewModel with "as"
 * and fall back to null, default or false. The entry-price and expiry members read Content
 * directly. CreateContent builds the real tab through a lazily resolved factory.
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

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
	/// <summary>
	/// Wrapper (one per Create Order screen) that stands in for the limit tab while it is built in the background; members
	/// forward to Content and return null, default or false until it exists.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IAsyncWrapper<INewLimitPendingOrderTabViewModel>))]
	public class NewLimitPendingOrderTabWrapperViewModel : AsyncWrapperBase<INewLimitPendingOrderTabViewModel>, INewLimitPendingOrderTabViewModel
	{
		/// <summary>
		/// Wrapped in Lazy so the factory is resolved only when content is first created, not when
		/// the wrapper is built.
		/// </summary>
		private readonly Lazy<IFactory<INewLimitPendingOrderTabViewModel>> _contentFactoryLazy;

		public NewLimitPendingOrderTabWrapperViewModel(Lazy<IFactory<INewLimitPendingOrderTabViewModel>> contentFactoryLazy,
		                                               IMainThreadDispatcher mainThreadDispatcher)
			: base(mainThreadDispatcher)
		{
			_contentFactoryLazy = contentFactoryLazy;
		}

		/// <summary>
		/// The "as" cast yields null both when Content is not yet set and when it does not
		/// implement INewOrderTabViewModel.
		/// </summary>
		public IMobileSymbolQuotesViewModel SymbolQuotesViewModel => (Content as INewOrderTabViewModel)?.SymbolQuotesViewModel;
		public ISymbolSelectorViewModel SymbolSelectorViewModel => (Content as INewOrderTabViewModel)?.SymbolSelectorViewModel;
		public ISymbolTakeProfitViewModel TakeProfitViewModel => (Content as INewOrderTabViewModel)?.TakeProfitViewModel;
		public ISymbolStopLossViewModel StopLossViewModel => (Content as INewOrderTabViewModel)?.StopLossViewModel;

		public TradeSide TradeSide
		{
			// Returns default(TradeSide) until Content exists, so callers cannot tell "not loaded"
			// from the default side.
			get => (Content as INewOrderTabViewModel)?.TradeSide ?? default;
			set
			{
				// A value set before Content exists is dropped, not stored, so it must be set
				// again once the tab is loaded.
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
		/// False until Content exists, so selling shows as unavailable while the tab loads.
		/// </summary>
		public bool IsSellEnabled => (Content as INewOrderTabViewModel)?.IsSellEnabled ?? false;
		public IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel => (Content as INewOrderTabViewModel)?.ChangeHighLowDescriptionViewModel;

		/// <summary>
		/// These two members belong to the limit tab interface itself, so no cast is needed; the
		/// null-conditional still covers the not-yet-created case.
		/// </summary>
		public IEntryPriceViewModel EntryPriceViewModel => Content?.EntryPriceViewModel;
		public IPendingOrderExpiryViewModel ExpiryViewModel => Content?.ExpiryViewModel;

		/// <summary>
		/// The factory is resolved on the first call. Each call then creates a new tab instance
		/// from it.
		/// </summary>
		protected override INewLimitPendingOrderTabViewModel CreateContent()
		{
			return _contentFactoryLazy.Value.Create();
		}
	}
}
