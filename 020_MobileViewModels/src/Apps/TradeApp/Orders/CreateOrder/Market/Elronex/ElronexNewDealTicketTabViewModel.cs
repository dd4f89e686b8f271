/*
 * Market-order tab variant that adds an IsMarketOrder switch and a pair of live VWAP quote view
 * models, one for the ask side and one for the bid side. The VWAP view models exist only between
 * OnActivated and OnDeactivated. Activation builds both from the wrapper factory and subscribes to
 * their invalidation. Deactivation unsubscribes, disposes and clears them, and every one of these
 * steps makes PlaceOrderCommand re-query whether it can run. When the base class assembles the
 * order parameter, the override sets tolerance checking from the switch. Dispose releases the
 * switch and any live VWAP view models before the base teardown.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Protection;
using Common.ViewModels.Threading;
using Common.Domain.ValueSources;
using Core.Connection.Protobuf.Server;
using Core.Container;
using Core.Framework.Extension;
using Core.Framework.Extension.Tasks;
using Core.GuiSettings;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
	public class ElronexNewDealTicketTabViewModel : NewMarketOrderTabViewModelBase, IElronexNewDealTicketTabViewModel
	{
		/// <summary>
		/// Backing store for IsMarketOrder, created with false in the constructor and disposed in
		/// Dispose.
		/// </summary>
		private readonly IMobileThreadSafeField<bool> _isMarketOrder;

		private readonly IVwapQuoteValueSourceContextAwareWrapperFactory _vwapQuoteValueSourceContextAwareWrapperFactory;

		/// <summary>
		/// Null until OnActivated and again after OnDeactivated or Dispose; only the
		/// VwapAskViewModel setter writes it.
		/// </summary>
		private IThreadSafeValueSourceViewModel<Quote?> _vwapAskViewModel;

		private IThreadSafeValueSourceViewModel<Quote?> _vwapBidViewModel;

		/// <summary>
		/// The private setter raises a property change on every assignment, including the reset to
		/// null, so bound views drop or pick up the instance.
		/// </summary>
		public IThreadSafeValueSourceViewModel<Quote?> VwapBidViewModel
		{
			get => _vwapBidViewModel;
			private set
			{
				_vwapBidViewModel = value;
				RaisePropertyChanged(nameof(VwapBidViewModel));
			}
		}

		public IThreadSafeValueSourceViewModel<Quote?> VwapAskViewModel
		{
			get => _vwapAskViewModel;
			private set
			{
				_vwapAskViewModel = value;
				RaisePropertyChanged(nameof(VwapAskViewModel));
			}
		}

		/// <summary>
		/// Replaces the base button title with the deal-ticket string.
		/// </summary>
		public override string CreateOrderButtonTitle => MobileStrings.NewOrder_CreateDealTicket;

		/// <summary>
		/// Starts false and is read only when the order parameter is built, so toggling it does not
		/// re-query PlaceOrderCommand.
		/// </summary>
		public bool IsMarketOrder
		{
			get => _isMarketOrder.Get();
			set => _isMarketOrder.Set(value, nameof(IsMarketOrder));
		}

		/// <summary>
		/// This class's own fields are assigned only after the base constructor has finished, so
		/// nothing the base constructor runs can see the VWAP factory or the IsMarketOrder field.
		/// </summary>
		[SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
		public ElronexNewDealTicketTabViewModel(IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext, ICommentContext commentContext, IEntryPriceContext entryPriceContext, IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory, IFactory<ISymbolSelectorViewModel> symbolSelectorViewModelFactory, IMarketOrderTakeProfitViewModelFactory takeProfitViewModelFactory, IMarketOrderStopLossViewModelFactory symbolStopLossViewModelFactory, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory, IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory, ISymbolStatusContextValueSource symbolStatusContextValueSource, IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory, IServerCommunicator serverCommunicator, IActivateAccountService activateAccountService, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService, ITradingAccountInfo tradingAccountInfo, IBrokerSpecificStringsProvider brokerSpecificStringsProvider, IFactory<ISizeWithExpectedMarginViewModel> sizeWithExpectedMarginViewModelFactory, IVwapQuoteValueSourceContextAwareWrapperFactory vwapQuoteValueSourceContextAwareWrapperFactory, ITaskSchedulersProvider taskSchedulersProvider, INavigationCommandFactory navigationCommandFactory, IFactory<ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory, IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService, IFactory<IPlaceOrderButtonDescriptionForMarketOrderValueSource> placeOrderButtonDescriptionForMarketOrderValueSourceFactory, IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext, Core.Framework.Extension.Tasks.ITaskFactory taskFactory) : base(tradeSideContext, symbolContext, sizeContext, commentContext, entryPriceContext, digitsInfoValueSourceFactory, symbolSelectorViewModelFactory, takeProfitViewModelFactory, symbolStopLossViewModelFactory, spotQuoteSubscriptionManager, symbolQuotesViewModelFactory, priceDeviationValueSourceFactory, symbolStatusContextValueSource, dailyChangeValueSourceFactory, serverCommunicator, activateAccountService, tradeCommandFactory, tradingCommandService, tradingAccountInfo, brokerSpecificStringsProvider, sizeWithExpectedMarginViewModelFactory, taskSchedulersProvider, navigationCommandFactory, symbolDailyChangeHighLowDescriptionValueSourceFactory, afterOrderPlaceNavigationService, placeOrderButtonDescriptionForMarketOrderValueSourceFactory, afterPlaceOrderNavigationActionContext, taskFactory)
		{
			_vwapQuoteValueSourceContextAwareWrapperFactory = vwapQuoteValueSourceContextAwareWrapperFactory;
			_isMarketOrder = MobileThreadSafeFields.CreateMutable(this, false);
		}

		/// <summary>
		/// Creates the VWAP pair first, so the re-query that follows already runs with both view
		/// models present.
		/// </summary>
		public void OnActivated()
		{
			CreateVwapViewModels();
			PlaceOrderCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Releases the VWAP pair, then re-queries PlaceOrderCommand so the button reflects their
		/// absence.
		/// </summary>
		public void OnDeactivated()
		{
			DisposeVwapViewModels();
			PlaceOrderCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// The base hook runs first, so the tolerance flag set here is the final value; for
		/// example, IsMarketOrder true gives CheckTolerance false, and the default false gives
		/// CheckTolerance true.
		/// </summary>
		protected override void AddMarketOrderParameters(MarketOrderParameter parameter)
		{
			base.AddMarketOrderParameters(parameter);
			parameter.CheckTolerance = !IsMarketOrder;
		}

		private Quote? GetDesiredVwap()
		{
			if (TradeSide != TradeSide.Buy)
				return VwapBidViewModel?.Value;
			return VwapAskViewModel?.Value;
		}

		/// <summary>
		/// Each view model is assigned through its property before its handler is attached, so the
		/// property change for a new instance is raised before any invalidation can reach this
		/// class.
		/// </summary>
		private void CreateVwapViewModels()
		{
			VwapAskViewModel = _vwapQuoteValueSourceContextAwareWrapperFactory.Create(MarketDepthQuoteType.Ask).ToThreadSafeViewModel();
			VwapBidViewModel = _vwapQuoteValueSourceContextAwareWrapperFactory.Create(MarketDepthQuoteType.Bid).ToThreadSafeViewModel();
			VwapAskViewModel.ValueSourceInvalidated += OnAskVwapValueSourceInvalidated;
			VwapBidViewModel.ValueSourceInvalidated += OnBidVwapValueSourceInvalidated;
		}

		/// <summary>
		/// The bid and ask handlers do the same work; they are kept separate so each can be
		/// detached from its own view model.
		/// </summary>
		private void OnBidVwapValueSourceInvalidated()
		{
			PlaceOrderCommand.RaiseCanExecuteChanged();
		}

		private void OnAskVwapValueSourceInvalidated()
		{
			PlaceOrderCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// The null checks let this run when nothing was created, such as Dispose without
		/// activation or a second deactivation; each handler is detached before its view model is
		/// disposed, and clearing the property raises a change notification.
		/// </summary>
		private void DisposeVwapViewModels()
		{
			if (VwapAskViewModel != null)
			{
				VwapAskViewModel.ValueSourceInvalidated -= OnAskVwapValueSourceInvalidated;
				VwapAskViewModel.Dispose();
				VwapAskViewModel = null;
			}
			if (VwapBidViewModel != null)
			{
				VwapBidViewModel.ValueSourceInvalidated -= OnBidVwapValueSourceInvalidated;
				VwapBidViewModel.Dispose();
				VwapBidViewModel = null;
			}
		}

		/// <summary>
		/// Releases this class's own resources first and calls the base teardown last.
		/// </summary>
		public override void Dispose()
		{
			_isMarketOrder.Dispose();
			DisposeVwapViewModels();
			base.Dispose();
		}
	}
}
