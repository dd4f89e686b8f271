/*
 * Keeps an editable price and its pips distance from an open position's entry price in step. For
 * that level it also exposes the profit in the deposit asset, the profit as a balance percentage
 * and the current market distance, each as a thread-safe value-source view model. Editing either
 * Price or PipsValue runs that field's change callback, which recomputes the other; the
 * _updatingPrice and _updatingPips flags stop the round trip from bouncing back. Balance and
 * profit are rebuilt on pips changes, on validation error changes and on position events, and fall
 * back to shared placeholders while errors exist. Dispose must run to detach the position context
 * handlers.
 */
using Common.Domain;
using Common.Domain.Protection;
using Common.Domain.ValueSources;
using Common.ViewModels.Profit;
using Common.ViewModels.Threading;
using Common.ViewModels.ValueSources;
using Common.ViewModels.ValueSources.Orders;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using Common.Domain.Account;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    public abstract class ModifyPositionProtectionViewModel :
        ViewModelWithValidation, IModifyPositionProtectionViewModel
    {
	    /// <summary>
	    /// Shared placeholders shown while validation fails: a constant null percent and a constant
	    /// "-" profit. They are created once and disposed only in Dispose, so the BalancePercent
	    /// and Profit setters must not dispose them when swapping them out.
	    /// </summary>
	    private readonly IThreadSafeValueSourceViewModel<decimal?> _defaultDecimalValue;
	    private readonly IThreadSafeValueSourceViewModel<string> _defaultStringValue;
	    
        private readonly IMobileThreadSafeField<bool> _isEnabled;
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly IMobileThreadSafeField<decimal> _pips;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPositionContext _positionContext;
        private readonly IMobileThreadSafeField<decimal> _price;
        private readonly IFrontendProfitValuesFactory _profitValuesFactory;
        private readonly ITradingAccountInfo _trader;
        private readonly IModifyPositionProtectionViewModelValidator _validator;

        /// <summary>
        /// Live value sources currently exposed; each is replaced by a fresh one on recalculation,
        /// and the property setter disposes the one it replaces.
        /// </summary>
        private IThreadSafeValueSourceViewModel<decimal?> _balancePercent;
        private IThreadSafeValueSourceViewModel<decimal?> _estimatedDistance;
        private IThreadSafeValueSourceViewModel<string> _profit;
        /// <summary>
        /// Re-entrancy guards, true while the matching change callback runs, so the price/pips
        /// recalculation it triggers does not loop back into it.
        /// </summary>
        private bool _updatingPips;
        private bool _updatingPrice;

        protected ModifyPositionProtectionViewModel(
            IModifyPositionProtectionViewModelValidator validator,
            IPositionContext positionContext,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IFrontendProfitValuesFactory profitValuesFactory,
            IOrderValuesFactory orderValuesFactory,
            ITradingAccountInfo trader,
            IPipsCalculationService pipsCalculationService,
            IPipsDefaultValueService pipsDefaultValueService,
            IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory)
            : base(validator)
        {
            _validator = validator;
            _positionContext = positionContext;
            _profitValuesFactory = profitValuesFactory;
            _orderValuesFactory = orderValuesFactory;
            _trader = trader;
            _pipsCalculationService = pipsCalculationService;

            DigitsInfoViewModel = threadSafeValueSourceViewModelFactory
                .Create(digitsInfoValueSourceFactory.Create(symbolContext));

            _defaultDecimalValue = threadSafeValueSourceViewModelFactory
	            .Create<decimal?>(new ConstantValueSource<decimal?>(null));
            _defaultStringValue = threadSafeValueSourceViewModelFactory
	            .Create(new ConstantValueSource<string>("-"));

            _isEnabled = MobileThreadSafeFields.CreateMutable<bool>(this);
            _price = MobileThreadSafeFields.CreateMutable<decimal>(this, OnPriceChanged);

            // The starting pips value comes from the default-value service, given the position's
            // current Pips, and is also kept in PipsDefaultValue.
            var defaultPipsValue = pipsDefaultValueService.GetDefaultValueForModify(_positionContext.Value.Pips);
            _pips = MobileThreadSafeFields.CreateMutable<decimal>(this, defaultPipsValue, OnPipsChanged);
            PipsDefaultValue = defaultPipsValue;

            // Derives the initial Price from the default pips. Setting Price runs OnPriceChanged,
            // which builds EstimatedDistance and may write PipsValue back.
            CalculatePrice();

            // Both the position's PositionUpdated event and the context's ValueChanged event,
            // reached through the IContext cast, route to PositionChanged; Dispose removes both.
            _positionContext.PositionUpdated += PositionChanged;
            ((IContext<Common.Domain.Trading.Positions.IPosition>) _positionContext).ValueChanged += PositionChanged;
        }

        /// <summary>
        /// These read _positionContext.Value on every access, so calculations use whatever position
        /// the context holds at that moment.
        /// </summary>
        private Common.Domain.Sizes.Size Size => _positionContext.Value.Size;

        private Common.Domain.Symbols.ISymbol Symbol => _positionContext.Value.Symbol;
        
        private TradeSide TradeSide => _positionContext.Value.TradeSide;
        
        private decimal EntryPrice => _positionContext.Value.EntryPrice;

        protected Common.Domain.Trading.Positions.IPosition Position => _positionContext.Value;

        public decimal PipSize { get; }

        /// <summary>
        /// Trigger method passed when building EstimatedDistance; derived classes can override the
        /// Trade default.
        /// </summary>
        protected virtual OrderTriggerMethod OrderTriggerMethod => OrderTriggerMethod.Trade;

        public bool IsEnabled
        {
            get => _isEnabled.Get();
            set => _isEnabled.Set(value);
        }

        public decimal PipsValue
        {
            get => _pips.Get();
            set => _pips.Set(value);
        }

        /// <summary>
        /// The pips bounds span the whole decimal range, so these properties impose no practical
        /// limit.
        /// </summary>
        public decimal? MaxPipsValue => decimal.MaxValue;

        public decimal? MinPipsValue => decimal.MinValue;
        
        public decimal PipsDefaultValue { get; }
        
        public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        public decimal Price
        {
            get => _price.Get();
            set => _price.Set(value);
        }

        public IThreadSafeValueSourceViewModel<decimal?> BalancePercent
        {
            get => _balancePercent;
            private set
            {
                // Each replaced value source is disposed, except the shared placeholders, which are
                // disposed only in Dispose. Setting the same instance again is skipped.
                if (_balancePercent == value)
                    return;
				if (_balancePercent != _defaultDecimalValue)
					_balancePercent?.Dispose();
                _balancePercent = value;
                RaisePropertyChanged();
            }
        }

        public IThreadSafeValueSourceViewModel<string> Profit
        {
            get => _profit;
            private set
            {
                // Same rule as BalancePercent: the "-" placeholder is left for Dispose, and any
                // other replaced source is disposed.
                if (_profit == value)
                    return;
				if (_profit != _defaultStringValue)
					_profit?.Dispose();
                _profit = value;
                RaisePropertyChanged();
            }
        }

        public IThreadSafeValueSourceViewModel<decimal?> EstimatedDistance
        {
            get => _estimatedDistance;
            private set
            {
                // EstimatedDistance is never given a placeholder, so every replaced source is
                // disposed here.
                if (_estimatedDistance == value)
                    return;
				_estimatedDistance?.Dispose();
                _estimatedDistance = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Price edit path: rebuild EstimatedDistance for the new price, then recompute pips. If
        /// that changes PipsValue, OnPipsChanged runs, but its CalculatePrice returns early because
        /// _updatingPrice is still true. The finally block clears the flag even when a step throws.
        /// </summary>
        private void OnPriceChanged()
        {
            try
            {
                _updatingPrice = true;
                InitializeEstimatedDistance();
                CalculatePips();
            }
            finally
            {
                _updatingPrice = false;
            }
        }

        /// <summary>
        /// Pips edit path: rebuild balance and profit, then recompute Price. The resulting
        /// OnPriceChanged skips CalculatePips because _updatingPips is true, so the pips value just
        /// entered is not overwritten.
        /// </summary>
        private void OnPipsChanged()
        {
            try
            {
                _updatingPips = true;
                InitializeBalanceAndProfit();
                CalculatePrice();
            }
            finally
            {
                _updatingPips = false;
            }
        }

        /// <summary>
        /// Re-evaluates balance and profit whenever validation errors change, so they switch
        /// between placeholders and live values.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            InitializeBalanceAndProfit();
        }

        /// <summary>
        /// With errors, shows the null percent and the "-" placeholder; otherwise builds new
        /// sources from the position's symbol and size and the current PipsValue.
        /// </summary>
        private void InitializeBalanceAndProfit()
        {
            if (HasErrors)
            {
                BalancePercent = _defaultDecimalValue;
                Profit = _defaultStringValue;

                return;
            }

            BalancePercent = _profitValuesFactory.ProfitInBalancePercentage(Symbol, Size, PipsValue)
	            .ToThreadSafeViewModel();
			
            Profit = _profitValuesFactory.ProfitInDepositAssetAsString(Symbol, Size, PipsValue)
	            .ToThreadSafeViewModel();
        }

        /// <summary>
        /// Runs on position events and refreshes only the derived displays; Price and PipsValue are
        /// left unchanged.
        /// </summary>
        protected virtual void PositionChanged()
        {
            InitializeBalanceAndProfit();
            InitializeEstimatedDistance();
        }

        /// <summary>
        /// Builds the distance for the side opposite the position's TradeSide at the current Price,
        /// using the trading account and OrderTriggerMethod.
        /// </summary>
        protected void InitializeEstimatedDistance()
        {
            EstimatedDistance = _orderValuesFactory.CreateCurrentDistanceValue(
	            _trader,
	            Symbol,
	            TradeSide.Invert(),
	            Price,
	            OrderTriggerMethod)
                .ToThreadSafeViewModel();
        }
        
        /// <summary>
        /// Price is derived from PipsValue, the trade side, the symbol's digits info and the entry
        /// price; this is skipped while a price edit is in progress.
        /// </summary>
        private void CalculatePrice()
        {
            if (_updatingPrice)
                return;
			
            Price = PriceCalculationService.CalculatePriceService(
                PipsValue,
                TradeSide,
                Symbol.DigitsInfo,
                EntryPrice);
        }

        /// <summary>
        /// Pips are derived back from the current Price relative to EntryPrice using the symbol's
        /// pip size; this is skipped while a pips edit is in progress.
        /// </summary>
        private void CalculatePips()
        {
            if (_updatingPips)
                return;
			
            PipsValue = _pipsCalculationService.CalculateProfitInPips(
                TradeSide,
                EntryPrice,
                Price,
                Symbol.DigitsInfo.PipSize);
        }
		
        /// <summary>
        /// The handlers are detached first so no position callback reaches disposed fields. The
        /// placeholders are disposed before the properties are set to null; the setters skip them,
        /// so each is disposed once, while the setters dispose the live sources.
        /// </summary>
        public override void Dispose()
        {
            _positionContext.PositionUpdated -= PositionChanged;
            ((IContext<Common.Domain.Trading.Positions.IPosition>) _positionContext).ValueChanged -= PositionChanged;
			
            _defaultDecimalValue.Dispose();
            _defaultStringValue.Dispose();
            _isEnabled.Dispose();
            _pips.Dispose();
            _price.Dispose();
			
            BalancePercent = null;
            Profit = null;
            EstimatedDistance = null;
			
            _validator.Dispose();
            DigitsInfoViewModel.Dispose();

            base.Dispose();
        }
    }
}
