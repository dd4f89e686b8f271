/*
 * Builds the limit pending-order tab by configuring the shared pending-tab base and supplying the
 * command that places a limit order. The constructor passes PendingOrderType.Limit, an empty
 * validator and both the limit and stop strategies to the base, and sets the tab title from
 * broker-specific strings. The overridden CreatePendingOrderCommand turns the base's gathered
 * values into a limit pending-order command through the order command factory, adding the tab's
 * own comment.
 */
using System;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Common.ViewModels.Orders.Create.Pending.Strategies;
using Common.ViewModels.Orders.Factories;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Tasks;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
	/// <summary>
	/// Limit pending-order tab, one per Create Order screen (built in its scope). It differs from the other pending tabs
	/// only in the order type given to the base, its title and the command it builds.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(INewLimitPendingOrderTabViewModel))]
	public sealed class NewLimitPendingOrderTabViewModel : NewPendingOrderTabBaseViewModel, INewLimitPendingOrderTabViewModel
	{
		/// <summary>
		/// Fixed identifier under which this tab is reported to analytics; changing it splits the
		/// reported data under a new name.
		/// </summary>
		public override string AnalyticScreenId => "NewPendingLimitOrder";
		/// <summary>
		/// Set once in the constructor from broker-specific strings, so the title can differ per
		/// broker but does not change while the tab lives.
		/// </summary>
		public override string Title { get; }

		/// <summary>
		/// Both strategies, limit and stop, go to the base even though this tab places limit
		/// orders. EmptyValidator.Instance is given as the base's validator, so this tab adds no
		/// extra rule of its own there. PendingOrderType.Limit also selects the matching
		/// place-order button description, since the description factory is keyed by order type.
		/// </summary>
		public NewLimitPendingOrderTabViewModel(IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext,
		                                        ICommentContext commentContext, EntryPrices.IEntryPriceContext entryPriceContext,
		                                        IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
		                                        IFactory<ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
		                                        IFactory<IEntryPriceViewModel> entryPriceViewModelFactory,
		                                        IFactory<bool, IPendingOrderExpiryViewModel> pendingOrderExpiryViewModelFactory,
		                                        INewPendingOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
		                                        INewPendingOrderStopLossViewModelFactory stopLossViewModelFactory,
		                                        ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
		                                        IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
		                                        IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
		                                        IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
		                                        IUserTimeService userTimeService, IOrderCommandFactory orderCommandFactory,
		                                        IActivateAccountService activateAccountService, ITradingCommandService tradingCommandService,
		                                        INewLimitOrderStrategy newLimitOrderStrategy, INewStopOrderStrategy newStopOrderStrategy,
		                                        IServerCommunicator serverCommunicator, ITradingAccountInfo tradingAccountInfo,
		                                        IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
		                                        IFactory<ISizeWithExpectedMarginViewModel> sizeWithExpectedMarginViewModelFactory,
		                                        ITaskSchedulersProvider taskSchedulersProvider,
		                                        ISymbolStatusContextValueSource symbolStatusContextValueSource,
		                                        INavigationCommandFactory navigationCommandFactory,
		                                        IFactory<ISymbolDailyChangeHighLowDescriptionContextValueSource>
			                                        symbolDailyChangeHighLowDescriptionValueSourceFactory,
		                                        IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
		                                        IFactory<PendingOrderType, Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForPendingOrderValueSource>
			                                        placeOrderButtonDescriptionForPendingOrderValueSourceFactory,
		                                        IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext, ITaskFactory taskFactory)
			: base(PendingOrderType.Limit, tradeSideContext, symbolContext, sizeContext, commentContext, entryPriceContext, digitsInfoValueSourceFactory,
				symbolSelectorViewModelFactory, entryPriceViewModelFactory, pendingOrderExpiryViewModelFactory, takeProfitViewModelFactory,
				stopLossViewModelFactory, spotQuoteSubscriptionManager, symbolQuotesViewModelFactory, priceDeviationValueSourceFactory,
				dailyChangeValueSourceFactory, userTimeService, orderCommandFactory, activateAccountService, tradingCommandService, newLimitOrderStrategy,
				newStopOrderStrategy, serverCommunicator, tradingAccountInfo, EmptyValidator.Instance, sizeWithExpectedMarginViewModelFactory, taskSchedulersProvider,
				symbolStatusContextValueSource, navigationCommandFactory, symbolDailyChangeHighLowDescriptionValueSourceFactory,
				afterOrderPlaceNavigationService, placeOrderButtonDescriptionForPendingOrderValueSourceFactory,
				afterPlaceOrderNavigationActionContext, brokerSpecificStringsProvider, taskFactory)
		{
			// Read after the base constructor has run; the title is not available to the base
			// during its own construction.
			Title = brokerSpecificStringsProvider.LimitOrderTabTitle;
		}

		/// <summary>
		/// Every argument comes from the caller except Comment, which is taken from the tab's own
		/// property at call time.
		/// </summary>
		protected override ICreatePendingOrderCommand CreatePendingOrderCommand(IOrderCommandFactory orderCommandFactory, ISymbol symbol, Size size, Quote quotePrice,
		                                                                        TradeSide tradeSide, DateTime? expiration, OrderTriggerMethod? stopTriggerMethod,
		                                                                        IStopLoss stopLossProtection, TakeProfitProtection? takeProfitProtection)
		{
			// Symbol, size, price, side, expiration and both protections are forwarded. The
			// stopTriggerMethod argument is not passed to the limit command.
			return orderCommandFactory.CreateLimitPendingOrderCommand(symbol, size, quotePrice, tradeSide, expiration, Comment, stopLossProtection, takeProfitProtection);
		}
	}
}
