/*
 * Defines the tab for placing a stop pending order. The shared pending order tab base does the
 * work: it receives PendingOrderType.Stop and every collaborator. It gets EmptyValidator.Instance
 * in place of a tab-level validator, so this tab adds no validation rules of its own. The tab
 * supplies only its title, its analytics screen id and the factory call that turns resolved order
 * values into a stop pending order command. The base decides when to call that factory method.
 */
using System;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Protection;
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
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop
{
    /// <summary>
    /// Registered per dependency, so every resolution gets a new tab instance with its own state.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(INewStopPendingOrderTabViewModel))]
    public sealed class NewStopPendingOrderTabViewModel : NewPendingOrderTabBaseViewModel, INewStopPendingOrderTabViewModel
    {        
        /// <summary>
        /// Every parameter is forwarded to the base constructor, and the arguments must follow the
        /// base's parameter order rather than this list. EmptyValidator.Instance fills the
        /// validator slot. brokerSpecificStringsProvider is passed near the end of the base call,
        /// not where it appears here.
        /// </summary>
        public NewStopPendingOrderTabViewModel(
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            ICommentContext commentContext,
            IEntryPriceContext entryPriceContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IFactory<ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
            IFactory<IEntryPriceViewModel> entryPriceViewModelFactory,
            IFactory<bool, IPendingOrderExpiryViewModel> pendingOrderExpiryViewModelFactory,
            INewPendingOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
            INewPendingOrderStopLossViewModelFactory stopLossViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
            IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel>
                dailyChangeValueSourceFactory,
            IUserTimeService userTimeService,
            IOrderCommandFactory orderCommandFactory, IActivateAccountService activateAccountService,
            ITradingCommandService tradingCommandService,
            INewLimitOrderStrategy newLimitOrderStrategy,
            INewStopOrderStrategy newStopOrderStrategy,
            IServerCommunicator serverCommunicator,
            ITradingAccountInfo tradingAccountInfo,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,            
            IFactory<ISizeWithExpectedMarginViewModel> sizeWithExpectedMarginViewModelFactory,
            ITaskSchedulersProvider taskSchedulersProvider,             
            ISymbolStatusContextValueSource symbolStatusContextValueSource,            
            INavigationCommandFactory navigationCommandFactory,
            IFactory<ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
            IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
            IFactory<PendingOrderType, IPlaceOrderButtonDescriptionForPendingOrderValueSource>
                placeOrderButtonDescriptionForPendingOrderValueSourceFactory, 
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext,
            ITaskFactory taskFactory)
            : base(PendingOrderType.Stop, tradeSideContext, symbolContext, sizeContext, commentContext, entryPriceContext, digitsInfoValueSourceFactory, symbolSelectorViewModelFactory, entryPriceViewModelFactory, pendingOrderExpiryViewModelFactory,
				  takeProfitViewModelFactory, stopLossViewModelFactory, spotQuoteSubscriptionManager, symbolQuotesViewModelFactory, priceDeviationValueSourceFactory, dailyChangeValueSourceFactory, userTimeService, orderCommandFactory, activateAccountService, tradingCommandService, newLimitOrderStrategy, newStopOrderStrategy, serverCommunicator, tradingAccountInfo, EmptyValidator.Instance, sizeWithExpectedMarginViewModelFactory, taskSchedulersProvider, symbolStatusContextValueSource, navigationCommandFactory, symbolDailyChangeHighLowDescriptionValueSourceFactory, afterOrderPlaceNavigationService,
                  placeOrderButtonDescriptionForPendingOrderValueSourceFactory, afterPlaceOrderNavigationActionContext, brokerSpecificStringsProvider, taskFactory)
        {
            // Title is get-only, so the value read from the broker-specific strings here is fixed
            // for the life of the tab.
            Title = brokerSpecificStringsProvider.StopOrderTabTitle;
        }

        /// <summary>
        /// Identifies this screen to analytics. It is a fixed string, not derived from the order
        /// type.
        /// </summary>
        public override string AnalyticScreenId => "NewPendingStopOrder";
        public override string Title { get; }

        /// <summary>
        /// Receives values the base has already resolved, such as the symbol, size, entry quote,
        /// side, expiry, trigger method and protections. The comment is not among them, so it is
        /// read from this tab's own Comment property.
        /// </summary>
        protected override ICreatePendingOrderCommand CreatePendingOrderCommand(IOrderCommandFactory orderCommandFactory,
            Common.Domain.Symbols.ISymbol symbol, Common.Domain.Sizes.Size size,  
            Common.Domain.Symbols.Quotes.Quote quotePrice, TradeSide tradeSide, DateTime? expiration, 
            OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection)
        {
            // Forwards the arguments to the stop-order factory method in that method's order, with
            // the trigger method placed before the trade side.
            return orderCommandFactory.CreateStopPendingOrderCommand(symbol, size,
                                         quotePrice, stopTriggerMethod, tradeSide, expiration, Comment, stopLoss,
                                         takeProfitProtection);
        }
    }
}
