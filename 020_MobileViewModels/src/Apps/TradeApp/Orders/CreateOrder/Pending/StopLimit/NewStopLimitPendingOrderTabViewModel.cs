/*
 * Defines the tab for placing a stop-limit pending order. It builds on the shared pending order
 * tab base with PendingOrderType.StopLimit. It also receives a validator whose rule checks
 * LimitRange. The tab adds a LimitRange property that starts at a default value and raises a
 * change notification only when the value actually changes. When the base asks for the order
 * command, the current LimitRange is passed to the stop-limit factory method along with the other
 * resolved values.
 */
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
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    [Export(InstanceKind.PerDependency, typeof(INewStopLimitPendingOrderTabViewModel))]
    public sealed class NewStopLimitPendingOrderTabViewModel : NewPendingOrderTabBaseViewModel, INewStopLimitPendingOrderTabViewModel
    {
        /// <summary>
        /// Starting limit range for every new tab. The validator checks it with the
        /// slippage-in-pips rule.
        /// </summary>
        private const int DefaultLimitRange = 5;

        /// <summary>
        /// Holds the current limit range, starting at DefaultLimitRange.
        /// </summary>
        private decimal _limitRange = DefaultLimitRange;
        
        /// <summary>
        /// Unlike the stop tab, this tab passes its real validator to the base. The argument order
        /// must match the base constructor. brokerSpecificStringsProvider goes near the end of the
        /// base call.
        /// </summary>
        public NewStopLimitPendingOrderTabViewModel(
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
            IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
            IUserTimeService userTimeService,
            IOrderCommandFactory orderCommandFactory, IActivateAccountService activateAccountService, ITradingCommandService tradingCommandService,
            INewLimitOrderStrategy newLimitOrderStrategy, INewStopOrderStrategy newStopOrderStrategy, IServerCommunicator serverCommunicator, ITradingAccountInfo tradingAccountInfo, INewStopLimitPendingOrderTabViewModelValidator validator,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IFactory<ISizeWithExpectedMarginViewModel> sizeWithExpectedMarginViewModelFactory, 
            ITaskSchedulersProvider taskSchedulersProvider, 
            ISymbolStatusContextValueSource symbolStatusContextValueSource,            
            INavigationCommandFactory navigationCommandFactory,
            IFactory<ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
            IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
            IFactory<PendingOrderType, IPlaceOrderButtonDescriptionForPendingOrderValueSource>
                placeOrderButtonDescriptionForPendingOrderValueSourceFactory,
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext, ITaskFactory taskFactory)
            : base(PendingOrderType.StopLimit, tradeSideContext, symbolContext, sizeContext, commentContext, entryPriceContext, digitsInfoValueSourceFactory, symbolSelectorViewModelFactory,
                  entryPriceViewModelFactory, pendingOrderExpiryViewModelFactory, takeProfitViewModelFactory, stopLossViewModelFactory, spotQuoteSubscriptionManager, symbolQuotesViewModelFactory, priceDeviationValueSourceFactory, dailyChangeValueSourceFactory, userTimeService, orderCommandFactory, activateAccountService, tradingCommandService, newLimitOrderStrategy, newStopOrderStrategy, serverCommunicator, tradingAccountInfo, validator, sizeWithExpectedMarginViewModelFactory, taskSchedulersProvider, symbolStatusContextValueSource, 
                  navigationCommandFactory, symbolDailyChangeHighLowDescriptionValueSourceFactory, afterOrderPlaceNavigationService,
                  placeOrderButtonDescriptionForPendingOrderValueSourceFactory, afterPlaceOrderNavigationActionContext, brokerSpecificStringsProvider, taskFactory)
        {
            // Fixed at construction, because Title has no setter.
            Title = brokerSpecificStringsProvider.StopLimitOrderTabTitle;
        }

        public override string AnalyticScreenId => "NewPendingLimitOrder";
        public override string Title { get; }

        /// <summary>
        /// Skips the change notification when the value is unchanged. Writing 5 again over the
        /// default 5, for example, raises nothing.
        /// </summary>
        public decimal LimitRange
        {
            get { return _limitRange; }
            set
            {
                if (_limitRange == value)
                {
                    return;
                }

                _limitRange = value;
                RaisePropertyChanged(nameof(LimitRange));
            }
        }

        /// <summary>
        /// Called by the base with values it has already resolved. Comment and LimitRange are read
        /// from this tab at the moment the command is built.
        /// </summary>
        protected override ICreatePendingOrderCommand CreatePendingOrderCommand(IOrderCommandFactory orderCommandFactory,
            Common.Domain.Symbols.ISymbol symbol, Common.Domain.Sizes.Size size, Quote quotePrice, TradeSide tradeSide, System.DateTime? expiration,
            OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection)
        {
            // Passes LimitRange last. Its value is whatever the property holds when the command is
            // built, not necessarily the default.
            return orderCommandFactory.CreateStopLimitPendingOrderCommand(symbol, size,
                quotePrice, stopTriggerMethod, tradeSide, expiration, Comment, stopLoss,
                takeProfitProtection, LimitRange);
        }        
    }
}
