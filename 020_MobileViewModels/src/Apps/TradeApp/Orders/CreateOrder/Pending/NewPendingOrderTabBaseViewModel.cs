/*
 * Holds the shared logic for a tab that creates a limit, stop or stop-limit pending order from the
 * symbol, size, side, entry price, expiry, stop loss and take profit the user picks. The
 * constructor builds the entry price and expiry child view models, subscribes to entry price
 * events and creates a place-order command guarded by CanPlaceOrder. Price changes and symbol
 * changes re-raise that guard, so the button state follows the entry price. On execution,
 * PlaceOrder gathers the current values and passes them to the abstract CreatePendingOrderCommand,
 * which subclasses implement. It then sends the result through the trading command service and
 * navigates away. Dispose undoes the subscriptions before disposing the children.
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
using Core.Framework.Extension.Tasks;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.ValueSources.Threading;
using Core.Framework.Extension.Extensions;
using Common.Domain.Extensions;
using Common.ViewModels.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    public abstract class NewPendingOrderTabBaseViewModel : NewOrderBaseTabViewModel
    {
        private readonly IActivateAccountService _activateAccountService;
        private readonly IAfterOrderPlaceNavigationService _afterOrderPlaceNavigationService;
        private readonly IAfterPlaceOrderNavigationActionContext _afterPlaceOrderNavigationActionContext;
        private readonly INewLimitOrderStrategy _newLimitOrderStrategy;
        private readonly INewStopOrderStrategy _newStopOrderStrategy;
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IUserTimeService _userTimeService;
        /// <summary>
        /// Where to go after placing an order; it stays NavigateToOrders unless the navigation
        /// action context holds a value when the constructor runs.
        /// </summary>
        private AfterPlaceOrderNavigationAction _afterPlaceOrderNavigationAction = AfterPlaceOrderNavigationAction.NavigateToOrders;

        protected NewPendingOrderTabBaseViewModel(PendingOrderType pendingOrderType,
            IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext,
            ICommentContext commentContext, IEntryPriceContext entryPriceContext,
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
                dailyChangeValueSourceFactory, IUserTimeService userTimeService,
            IOrderCommandFactory orderCommandFactory, IActivateAccountService activateAccountService,
            ITradingCommandService tradingCommandService, INewLimitOrderStrategy newLimitOrderStrategy,
            INewStopOrderStrategy newStopOrderStrategy, IServerCommunicator serverCommunicator,
            ITradingAccountInfo tradingAccountInfo, IAbstractValidator validator,
            IFactory<ISizeWithExpectedMarginViewModel> sizeWithExpectedMarginViewModelFactory,
            ITaskSchedulersProvider taskSchedulersProvider, ISymbolStatusContextValueSource symbolStatusContextValueSource, INavigationCommandFactory navigationCommandFactory, IFactory<ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory, IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,IFactory<PendingOrderType, IPlaceOrderButtonDescriptionForPendingOrderValueSource> placeOrderButtonDescriptionForPendingOrderValueSourceFactory, IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext, IBrokerSpecificStringsProvider brokerSpecificStringsProvider, ITaskFactory taskFactory) : base(tradeSideContext, symbolContext, sizeContext, commentContext
            , entryPriceContext, digitsInfoValueSourceFactory, symbolSelectorViewModelFactory,
            takeProfitViewModelFactory, stopLossViewModelFactory, spotQuoteSubscriptionManager,
            symbolQuotesViewModelFactory, priceDeviationValueSourceFactory, dailyChangeValueSourceFactory,
            serverCommunicator, tradingAccountInfo, validator, sizeWithExpectedMarginViewModelFactory,
            taskSchedulersProvider, symbolStatusContextValueSource, navigationCommandFactory, symbolDailyChangeHighLowDescriptionValueSourceFactory, brokerSpecificStringsProvider, taskFactory)
        {
            // Assigned first because GetPendingOrderType and the button description factory
            // further down read it.
            PendingOrderType = pendingOrderType;
            _userTimeService = userTimeService;
            _orderCommandFactory = orderCommandFactory;
            _activateAccountService = activateAccountService;
            _tradingCommandService = tradingCommandService;
            _newLimitOrderStrategy = newLimitOrderStrategy;
            _newStopOrderStrategy = newStopOrderStrategy;
            _afterOrderPlaceNavigationService = afterOrderPlaceNavigationService;
            _afterPlaceOrderNavigationActionContext = afterPlaceOrderNavigationActionContext;

            RecreateSymbolDependentViewModels();

            // CanPlaceOrder is only re-evaluated when RaiseCanExecuteChanged is called, which
            // happens on entry price changes and after a symbol change.
            PlaceOrderCommand = NavigationCommandFactory.Create(PlaceOrder, CanPlaceOrder);

            EntryPriceViewModel = entryPriceViewModelFactory.Create();

            ExpiryViewModel = pendingOrderExpiryViewModelFactory.Create(false);

            // Gives the entry price control the same order type this tab was built for, before any
            // of its events are subscribed to.
            EntryPriceViewModel.PendingOrderType = GetPendingOrderType();
            // Changing the trigger side pushes the selected trigger method on to the stop loss
            // control.
            EntryPriceViewModel.TriggerSideChanged += EntryPriceViewModelOnTriggerSideChanged;
            EntryPriceViewModel.PriceChanged += EntryPriceViewModelOnPriceChanged;
            AddChildrenForValidation(EntryPriceViewModel, ExpiryViewModel);

            // The button text depends on the order type, so a Limit tab and a Stop tab get
            // different descriptions from the same factory.
            PlaceOrderButtonDescriptionViewModel = placeOrderButtonDescriptionForPendingOrderValueSourceFactory.Create(PendingOrderType).ToThreadSafeViewModel();

            // Runs last so a preset action from the context replaces the default field value.
            SetAfterPlaceOrderNavigationActionIfNeeded();
        }

        public override INavigationCommand PlaceOrderCommand { get; }
        public override IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }

        /// <summary>
        /// Limit is handled as a limit order; Stop and StopLimit (triggered at a stop price) as a stop order.
        /// </summary>
        private INewOrderStrategy CurrentStrategy =>
            PendingOrderType != PendingOrderType.Limit
                ? (INewOrderStrategy) _newStopOrderStrategy
                : _newLimitOrderStrategy;

        public IEntryPriceViewModel EntryPriceViewModel { get; }

        public IPendingOrderExpiryViewModel ExpiryViewModel { get; }

        private PendingOrderType PendingOrderType { get; }

        /// <summary>
        /// True for any account that is not limited-risk; a limited-risk account may only trade
        /// symbols with IsGuaranteedStopLossAllowed, so limited-risk plus a symbol without it gives
        /// false and blocks the order.
        /// </summary>
        private bool IsTradingAllowedForLimitedRiskAccount => !TradingAccountInfo.IsLimitedRisk || SymbolContext.Value.IsGuaranteedStopLossAllowed;
        
        private void SetAfterPlaceOrderNavigationActionIfNeeded()
        {
            // With no action in the context, the field keeps its initializer value.
            if (_afterPlaceOrderNavigationActionContext.Action.HasValue)
            {
                _afterPlaceOrderNavigationAction = _afterPlaceOrderNavigationActionContext.Action.Value;
            }
        }
        private PendingOrderType GetPendingOrderType()
        {
            return PendingOrderType;
        }

        private void EntryPriceViewModelOnPriceChanged()
        {
            // CanPlaceOrder rejects a missing price and asks the strategy about the new one, so
            // every price change must refresh the command state.
            PlaceOrderCommand.RaiseCanExecuteChanged();
        }

        private void EntryPriceViewModelOnTriggerSideChanged()
        {
            // With a trigger side, the stop loss gets the selected trigger method; without one it
            // gets null, so the stop loss is not tied to a stale trigger method.
            StopLossViewModel.EntryPriceTriggerMethod = EntryPriceViewModel.HasTriggerSide
                ? EntryPriceViewModel.SelectedTriggerMethod.Value
                : (OrderTriggerMethod?) null;
        }

        /// <summary>
        /// Subclass hook that turns the collected values into the concrete command; expiration,
        /// stopTriggerMethod, stopLossProtection and takeProfitProtection may each be null.
        /// </summary>
        protected abstract ICreatePendingOrderCommand CreatePendingOrderCommand(
            IOrderCommandFactory orderCommandFactory,
            ISymbol symbol, Size size, Quote quotePrice, TradeSide tradeSide, DateTime? expiration,
            OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLossProtection,
            TakeProfitProtection? takeProfitProtection);

        private void PlaceOrder()
        {
            // If the account still needs activation and navigation to that flow happened, no order
            // is built or sent.
            if (_activateAccountService.TryNavigateToActivateAccountIfNeed())
            {
                return;
            }

            var orderCommand = CreateOrderCommand();
            _tradingCommandService.ExecuteCommandWithNotification(orderCommand);
            // The symbol name is read again after the command is sent and passed to the navigation
            // service with the chosen action.
            _afterOrderPlaceNavigationService.NavigateTo(_afterPlaceOrderNavigationAction, SymbolContext.Value.Name);
        }

        private ICreatePendingOrderCommand CreateOrderCommand()
        {
            var symbolModel = SymbolContext.Value;
       
            // Expiry is only used when enabled and is converted from the user's time zone to UTC;
            // a disabled expiry gives null.
            var expiry = ExpiryViewModel.IsEnabled
                ? (DateTime?) _userTimeService.UserTimeToUtc(ExpiryViewModel.ExpiryDateTime)
                : null;
          
            var size = SizeContext.Value;
            var tradeSide = TradeSideContext.Value;
            // CanPlaceOrder already refuses a missing price, so this throw only fires if the
            // method is reached without that guard.
            if (!EntryPriceViewModel.Price.HasValue)
            {
                throw new InvalidOperationException("EntryPrice has not value");
            }

            var entryPrice = EntryPriceViewModel.Price.Value;
            // Same rule as EntryPriceViewModelOnTriggerSideChanged: a trigger method only when a
            // trigger side exists.
            var stopTriggerMethod = EntryPriceViewModel.HasTriggerSide
                ? EntryPriceViewModel.SelectedTriggerMethod.Value
                : (OrderTriggerMethod?) null;
            // The decimal price becomes a Quote using the symbol's digits info, so precision
            // follows the selected symbol.
            var quotePrice = entryPrice.ToQuote(symbolModel.DigitsInfo);
            
            // Stop loss and take profit are worked out here, at the moment of placing, from the
            // current state of their controls.
            return CreatePendingOrderCommand(_orderCommandFactory, symbolModel, size, quotePrice, tradeSide, expiry,
                stopTriggerMethod, CalculateStopLossProtection(), CalculateTakeProfitProtection());
        }

        private TakeProfitProtection? CalculateTakeProfitProtection()
        {
            // A disabled take profit gives null; an enabled one becomes a relative take profit
            // from its pips value.
            if (TakeProfitViewModel.IsEnabled)
            {
                return TakeProfitProtection.FromRelativeTakeProfit(TakeProfitViewModel.PipsValue);
            }
            
            return null;
        }

        private IStopLoss CalculateStopLossProtection()
        {
            // A disabled stop loss gives null. Otherwise the pips value, trigger method, trailing
            // flag and guaranteed flag go to RelativeStopLoss.TryCreate, whose result is returned
            // as is.
            if (!StopLossViewModel.IsEnabled)
            {
                return null;
            }
            
            return RelativeStopLoss.TryCreate(StopLossViewModel.PipsValue.ToAbsDecimal(),
                StopLossViewModel.SelectedTriggerMethod.Value, StopLossViewModel.IsTrailingStopLoss,
                StopLossViewModel.IsGuaranteedStopLoss);
        }

        private bool CanPlaceOrder()
        {
            // Checks run in order: validation errors, then whether the symbol status allows
            // pending orders on this side, then price presence, then the strategy, then the
            // limited-risk rule; the first failure returns false.
            if (HasErrors || !SymbolStatusContextValueSource.Value.IsPendingOrderCreationAllowed(TradeSideContext.Value))
            {
                return false;
            }
            if (EntryPriceViewModel.Price == null)
            {
                return false;
            }
  
            // Buy asks the strategy's CanBuy; any other side uses CanSell. For example, a Sell
            // Limit goes to the limit strategy's CanSell with the symbol and entry price.
            var canPlaceOrder = TradeSideContext.Value == TradeSide.Buy ? CanBuy() : CanSell();
            return canPlaceOrder && IsTradingAllowedForLimitedRiskAccount;
        }

        private bool CanSell()
        {
            if (EntryPriceViewModel.Price == null)
            {
                return false;
            }

            // CurrentStrategy chooses the limit or stop strategy from PendingOrderType, and the
            // strategy judges the entry price against the current symbol.
            return CurrentStrategy.CanSell(SymbolContext.Value, EntryPriceViewModel.Price.Value);
        }

        private bool CanBuy()
        {
            if (EntryPriceViewModel.Price == null)
            {
                return false;
            }

            // Same as CanSell but for the buy side, with the same strategy selection.
            return CurrentStrategy.CanBuy(SymbolContext.Value, EntryPriceViewModel.Price.Value);
        }

        protected override void AfterSymbolChanged()
        {
            base.AfterSymbolChanged();
            // A new symbol can change the symbol status, the strategy verdict and the limited-risk
            // rule, so the command state is refreshed after the base handling.
            PlaceOrderCommand.RaiseCanExecuteChanged();
        }

        public override void Dispose()
        {
            // Handlers are detached before the entry price view model is disposed, so no event
            // reaches a half-disposed tab.
            EntryPriceViewModel.TriggerSideChanged -= EntryPriceViewModelOnTriggerSideChanged;
            EntryPriceViewModel.PriceChanged -= EntryPriceViewModelOnPriceChanged;
            PlaceOrderButtonDescriptionViewModel.Dispose();
            EntryPriceViewModel.Dispose();
            ExpiryViewModel.Dispose();
            base.Dispose();
        }
    }
}
