/*
 * Holds the entry price of a pending order being created, with its order type, trigger method, the
 * distance from the market and a default price taken from quotes. The price is written back into a
 * shared entry price context on every change, and changes to that context, the trade side, the
 * symbol or its quotes feed back in to refresh errors, distance and the calculated fields. Symbol
 * quote subscriptions move with the Symbol property, and Dispose undoes every subscription. A
 * separate service supplies the starting price as the average of ask and bid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trading.Protection;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Common.ViewModels.ValueSources.Orders;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Per-dependency export, so each create-order screen gets its own instance and its own
    /// subscriptions to the shared contexts.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IEntryPriceViewModel))]
    public class EntryPriceViewModel : ViewModelWithValidation, IEntryPriceViewModel
    {
        private readonly ITradingAccountInfo _trader;
        private readonly IContext<TradeSide> _tradeSideContext;
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly ICalculatedField<decimal?> _defaultPrice;
        private readonly ICalculatedField<bool> _hasTriggerSide;
        private readonly ICalculatedField<decimal> _pipSize;
        private readonly IEntryPriceContext _entryPriceContext;
        private readonly IContext<ISymbol> _symbolContext;
        private readonly IEntryPriceViewModelDefaultPriceService _defaultPriceService;

        /// <summary>
        /// Starts at the Trade trigger method; a change raises TriggerSideChanged and recomputes
        /// the distance.
        /// </summary>
        protected readonly IMobileThreadSafeField<IListOptionViewModelWithValue<OrderTriggerMethod>> SelectedTriggerMethodField;
        protected readonly IMobileThreadSafeField<PendingOrderType> PendingOrderTypeField;
        protected readonly IMobileThreadSafeField<decimal?> PriceField;
        /// <summary>
        /// Rebuilt by UpdateDistance whenever price, type, side or trigger method changes; the
        /// setter disposes the replaced instance.
        /// </summary>
        private IThreadSafeValueSourceViewModel<decimal?> _distance;
        /// <summary>
        /// Backing field for Symbol; it is read by the PipSize lambda and so must be set before
        /// that field is created.
        /// </summary>
        private ISymbol _symbol;

        /// <summary>
        /// The validator is built from the same symbol and trade side contexts this view model
        /// listens to, and runs in ValidationMode.Always.
        /// </summary>
        public EntryPriceViewModel(IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IOrderValuesFactory orderValuesFactory,
            ITradingAccountInfo trader,
            IFactory<ISymbolContext, IContext<TradeSide>, IEntryPriceViewModelValidator> entryPriceViewModelValidatorFactory,
            IEntryPriceContext entryPriceContext,
            IEntryPriceViewModelDefaultPriceService defaultPriceService)
            : base(entryPriceViewModelValidatorFactory.Create(symbolContext, tradeSideContext), ValidationMode.Always)
        {
            _tradeSideContext = tradeSideContext;
            _orderValuesFactory = orderValuesFactory;
            _trader = trader;
            _entryPriceContext = entryPriceContext;
            _defaultPriceService = defaultPriceService;
            _symbolContext = symbolContext;

            Symbol = _symbolContext.Value;

            DigitsInfoViewModel = digitsInfoValueSourceFactory.Create(symbolContext).ToThreadSafeViewModel();
            SelectedTriggerMethodField = MobileThreadSafeFields.CreateMutable(this, OrderTriggerMethods.All.First(m => m.Value == OrderTriggerMethod.Trade), OnTriggerMethodChanged);

            PendingOrderTypeField = MobileThreadSafeFields.CreateMutable<PendingOrderType>(this, OnPendingOrderTypeChanged);
            PriceField = MobileThreadSafeFields.CreateMutable<decimal?>(this, OnPriceChanged);

            // The calculated fields are created before ResetPrice runs at the end, because
            // ResetPrice refreshes _pipSize.
            _pipSize = CalculatedFields.CreateCalculatedField(this, nameof(PipSize), () => _symbol.DigitsInfo.PipSize);

            _defaultPrice = CalculatedFields.CreateCalculatedField(this, nameof(DefaultPrice), CalculateDefaultPrice);

            _hasTriggerSide = CalculatedFields.CreateCalculatedField(this, nameof(HasTriggerSide), () => PendingOrderType == PendingOrderType.StopLimit || PendingOrderType == PendingOrderType.Stop);

            _tradeSideContext.ValueChanged += OnTradeSideChanged;
            _symbolContext.ValueChanged += OnSymbolChanged;
            _entryPriceContext.ValueChanged += OnEntryPriceContextValueChanged;

            // A null price in the context makes ResetPrice fall back to the averaged default
            // price, so a new order opens with a value when quotes exist.
            ResetPrice(_entryPriceContext.Value.Value);
        }

        /// <summary>
        /// The setter moves the QuotesChanged subscription from the old symbol to the new one;
        /// setting null, as Dispose does, only unsubscribes.
        /// </summary>
        private ISymbol Symbol
        {
            get => _symbol;
            set
            {
                if (_symbol != null)
                    _symbol.QuotesChanged -= OnSymbolQuotesChanged;
                _symbol = value;
                if (_symbol != null)
                    _symbol.QuotesChanged += OnSymbolQuotesChanged;
            }
        }

        private TradeSide TradeSide => _tradeSideContext.Value;

        public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
        {
            get => SelectedTriggerMethodField.Get();
            set => SelectedTriggerMethodField.Set(value);
        }

        public IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods => OrderTriggerMethods.All;

        public bool HasTriggerSide => _hasTriggerSide.Value;

        public IThreadSafeValueSourceViewModel<decimal?> Distance
        {
            get => _distance;
            private set
            {
                // Skipping the same instance keeps it from disposing the value it is about to
                // store.
                if (ReferenceEquals(_distance, value))
                    return;
                _distance?.Dispose();
                _distance = value;
                RaisePropertyChanged(nameof(Distance));
            }
        }

        public decimal? Price
        {
            get => PriceField.Get();
            set => PriceField.Set(value);
        }

        public event Action PriceChanged;

        public PendingOrderType PendingOrderType
        {
            get => PendingOrderTypeField.Get();
            set => PendingOrderTypeField.Set(value);
        }

        public event Action TriggerSideChanged;

        public decimal PipSize => _pipSize.Value;

        public decimal? DefaultPrice => _defaultPrice.Value;

        public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        /// <summary>
        /// Buy orders take the ask and others the bid; either is null when that quote is missing.
        /// This differs from GetDefaultPrice, which averages both sides.
        /// </summary>
        private decimal? CalculateDefaultPrice()
        {
            return _tradeSideContext.Value == TradeSide.Buy
                ? Symbol.Ask?.Value
                : Symbol.Bid?.Value;
        }

        /// <summary>
        /// Pulls an externally set entry price into Price; the price field's change callback then
        /// writes a new EntryPrice back into the context.
        /// </summary>
        private void OnEntryPriceContextValueChanged()
        {
            Price = _entryPriceContext?.Value.Value;
            _defaultPrice.Refresh();
        }

        private void OnPendingOrderTypeChanged()
        {
            RefreshErrors();
            UpdateDistance();
            _hasTriggerSide.Refresh();
        }

        /// <summary>
        /// Order matters: distance is updated before listeners of PriceChanged run, and the context
        /// is updated last.
        /// </summary>
        private void OnPriceChanged(decimal? latestValue)
        {
            UpdateDistance();
            PriceChanged?.Invoke();
            UpdateEntryPriceContext(latestValue);
        }

        private void UpdateEntryPriceContext(decimal? latestValue)
        {
            _entryPriceContext.Value = new EntryPrice(latestValue);
        }

        /// <summary>
        /// Raise is called directly on the possibly null event, unlike PriceChanged, which uses
        /// ?.Invoke.
        /// </summary>
        private void OnTriggerMethodChanged()
        {
            TriggerSideChanged.Raise();
            UpdateDistance();
        }

        /// <summary>
        /// A new symbol drops the old price, so ResetPrice refills it from the new symbol's quotes.
        /// </summary>
        private void OnSymbolChanged()
        {
            Symbol = _symbolContext.Value;
            ResetPrice(default(decimal?));
        }

        /// <summary>
        /// Null falls back to the default price. The context is written again after Price is set,
        /// since assigning an unchanged value may not reach OnPriceChanged.
        /// </summary>
        private void ResetPrice(decimal? price = null)
        {
            Price = price ?? GetDefaultPrice();
            UpdateEntryPriceContext(Price);
            RefreshErrors();
            UpdateDistance();
            _pipSize.Refresh();
        }

        /// <summary>
        /// Formatting and re-parsing rounds the averaged price to the symbol's digits, so a raw
        /// midpoint with more decimals than the symbol shows becomes the price as the symbol
        /// displays it.
        /// </summary>
        private decimal? GetDefaultPrice()
        {
            var defaultPrice = _defaultPriceService.GetDefaultPrice(Symbol);

            return defaultPrice == null ? default(decimal?) : decimal.Parse(Symbol.DigitsInfo.FormatPrice(defaultPrice.Value));
        }

        private void OnTradeSideChanged()
        {
            RefreshErrors();
            UpdateDistance();
            _defaultPrice.Refresh();
        }

        /// <summary>
        /// A price still empty, because no quotes existed when it was reset, is filled in once
        /// quotes arrive; after that, quote changes only revalidate and refresh DefaultPrice.
        /// </summary>
        private void OnSymbolQuotesChanged(QuoteType quoteType)
        {
            if (Price == null)
                ResetPrice();

            RefreshErrors();
            _defaultPrice.Refresh();
        }


        /// <summary>
        /// Without a price no distance can be computed, so Distance is cleared, which disposes the
        /// previous one.
        /// </summary>
        private void UpdateDistance()
        {
            if (Price != null)
            {
                // The trigger method only affects the distance for stop and stop-limit orders; for other
                // types null is passed, so the selected method is ignored.
                var currentOrderTriggerMethod = PendingOrderType == PendingOrderType.StopLimit || PendingOrderType == PendingOrderType.Stop ? (OrderTriggerMethod?)SelectedTriggerMethod.Value : null;
                var distanceValue = _orderValuesFactory.CreateCurrentDistanceValue(_trader, Symbol, TradeSide, Price.Value, currentOrderTriggerMethod);
                Distance = distanceValue.ToThreadSafeViewModel();
            }
            else
                Distance = default;
        }

        /// <summary>
        /// Context handlers are removed first, so no callback reaches fields that are being
        /// disposed.
        /// </summary>
        public override void Dispose()
        {
            _entryPriceContext.ValueChanged -= OnEntryPriceContextValueChanged;
            _tradeSideContext.ValueChanged -= OnTradeSideChanged;
            _symbolContext.ValueChanged -= OnSymbolChanged;
            
            SelectedTriggerMethodField.Dispose();
            PendingOrderTypeField.Dispose();
            PriceField.Dispose();
            DigitsInfoViewModel.Dispose();
            Distance?.Dispose();
            // Clearing Symbol through its setter removes the QuotesChanged handler.
            Symbol = null;
            base.Dispose();
        }
    }
    
    /// <summary>
    /// Single instance: it holds no state and only reads the symbol it is given.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IEntryPriceViewModelDefaultPriceService))]
    public class EntryPriceViewModelDefaultPriceService : IEntryPriceViewModelDefaultPriceService
    {
        public decimal? GetDefaultPrice(ISymbol symbolModel)
        {
            // Returns the midpoint of ask and bid, or null when Quote.Average yields no quote.
            return Quote.Average(symbolModel.Ask, symbolModel.Bid)?.Value;
        }
    }
}
