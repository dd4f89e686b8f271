/*
 * Stop-loss editor for an existing position, built on the shared modify-position protection base
 * and adding guaranteed, trailing and trigger-method settings. The constructor asks the validator
 * factory for a validator and hands it to the base. It then sets up value sources for
 * guaranteed-stop availability and state, wraps them as thread-safe view models, and creates
 * mutable fields that report changes under their property names. The guaranteed flag is copied
 * from Position at construction and again on each base-reported position change, and each copy is
 * pushed into the guaranteed state source. Trigger-method enablement is recomputed on trader
 * updates, and Dispose releases the subscription and the objects built here.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Common.ViewModels.Profit;
using Common.ViewModels.Protection.StopLoss;
using Common.ViewModels.Threading;
using Common.ViewModels.ValueSources.Orders;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Protection.StopLoss;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// One per modify-position screen, like the take-profit one (it takes the screen's position
    /// context); PositionChanged re-reads the guaranteed flag from the new position rather than
    /// relying on construction.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IModifyPositionStopLossViewModel))]
    public class ModifyPositionStopLossViewModel : ModifyPositionProtectionViewModel, IModifyPositionStopLossViewModel
    {
        private readonly IGuaranteedStopLossStateValueSource _guaranteedStopLossStateValueSource;
        private readonly IIsGuaranteedStopLossAllowedValueSource _isGuaranteedStopLossAllowedValueSource;
        /// <summary>
        /// Starts from Position.IsGuaranteedStopLoss and can also be set through
        /// IsGuaranteedStopLoss. SetIsGuaranteedStopLossValue overwrites it on construction and on
        /// every position change.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isGuaranteedStopLossField;
        /// <summary>
        /// Holds the negation of the trader's IsLimitedRisk. It is recomputed only when
        /// OnTraderUpdated calls Refresh.
        /// </summary>
        private readonly ICalculatedField<bool> _isOrderTriggerMethodEnabledField;
        private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<OrderTriggerMethod>> _selectedTriggerMethodField;
        private readonly ITradingAccountInfo _trader;
        private readonly IMobileThreadSafeField<bool> _trailingStopLossField;

        public ModifyPositionStopLossViewModel(
            IContext<Common.Domain.TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IModifyPositionStopLossViewModelValidatorFactory stopLossViewModelValidatorFactory,
            IPositionContext positionContext,
            IFrontendProfitValuesFactory profitValuesFactory,
            IOrderValuesFactory orderValuesFactory,
            ITradingAccountInfo trader,
            IPipsCalculationService pipsCalculationService,
            IStopLossPipsDefaultValueService stopLossPipsDefaultValueService,
            ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
            IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
            IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory,
            IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory)
            : base(
                stopLossViewModelValidatorFactory.Create(symbolContext, positionContext, tradeSideContext),
                positionContext,
                symbolContext,
                digitsInfoValueSourceFactory,
                profitValuesFactory,
                orderValuesFactory,
                trader,
                pipsCalculationService,
                stopLossPipsDefaultValueService,
                threadSafeValueSourceViewModelFactory)
        {
            _trader = trader;
            // Created here rather than injected, so it is released in Dispose. The guaranteed
            // state source on the next line is built from it, so these two lines must stay in this
            // order.
            _isGuaranteedStopLossAllowedValueSource = mobileIsGuaranteedStopLossAllowedValueSourceFactory.Create(symbolContext);
            _guaranteedStopLossStateValueSource = guaranteedStopLossStateValueSourceFactory.CreateForModifyPosition(_isGuaranteedStopLossAllowedValueSource);
            // The symbol's stop-loss state source is created and wrapped inline. Only the
            // resulting view model is kept, and Dispose releases it.
            StopLossStateViewModel = symbolContextStopLossStateValueSourceFactory.Create(symbolContext).AsEager().ToThreadSafeViewModel();
            GuaranteedStopLossStateViewModel = _guaranteedStopLossStateValueSource.AsEager().ToThreadSafeViewModel();
            // The default is the first entry of OrderTriggerMethods.All, which is Trade. The base
            // class's InitializeEstimatedDistance is handed to the field as well.
            _selectedTriggerMethodField = MobileThreadSafeFields.CreateMutable(this, TriggerMethods.First(), InitializeEstimatedDistance);
            _trailingStopLossField = MobileThreadSafeFields.CreateMutable<bool>(this);
            _isGuaranteedStopLossField = MobileThreadSafeFields.CreateMutable<bool>(this);
            // The string is the property name this calculated field reports under. Its value is
            // true unless the account is limited-risk.
            _isOrderTriggerMethodEnabledField = CalculatedFields.CreateCalculatedField(this, "IsOrderTriggerMethodEnabled", () => !_trader.IsLimitedRisk);

            // Removed in Dispose; otherwise the trader would keep a reference to this view model
            // and keep invoking OnTraderUpdated.
            _trader.Updated += OnTraderUpdated;

            // Runs last because it writes both _isGuaranteedStopLossField and
            // _guaranteedStopLossStateValueSource, which must already exist.
            SetIsGuaranteedStopLossValue();
        }

        /// <summary>
        /// Unwraps the list option currently picked into its OrderTriggerMethod value for the base
        /// class's calculations.
        /// </summary>
        protected override OrderTriggerMethod OrderTriggerMethod
        {
            get { return (SelectedTriggerMethod).Value; }
        }

        public IThreadSafeValueSourceViewModel<StopLossState> StopLossStateViewModel { get; }
        public IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }

        public bool IsGuaranteedStopLoss
        {
            get { return _isGuaranteedStopLossField.Get(); }
            set { _isGuaranteedStopLossField.Set(value, "IsGuaranteedStopLoss"); }
        }

        public bool IsTrailingStopLoss
        {
            get { return _trailingStopLossField.Get(); }
            set { _trailingStopLossField.Set(value, "IsTrailingStopLoss"); }
        }

        public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
        {
            get { return _selectedTriggerMethodField.Get(); }
            set { _selectedTriggerMethodField.Set(value, "SelectedTriggerMethod"); }
        }

        public IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods
        {
            // Every instance returns the same shared array, so the default picked in the
            // constructor is always its first entry.
            get { return OrderTriggerMethods.All; }
        }

        public bool IsOrderTriggerMethodEnabled
        {
            // Returns the cached calculated value, which only changes after OnTraderUpdated
            // refreshes it.
            get { return _isOrderTriggerMethodEnabledField.Value; }
        }

        /// <summary>
        /// The property is set first, and its new value is then pushed to the state source so the
        /// two agree. Example: if the new position has IsGuaranteedStopLoss true, the field becomes
        /// true and SetGsl(true) follows. Any value set earlier through IsGuaranteedStopLoss is
        /// replaced.
        /// </summary>
        private void SetIsGuaranteedStopLossValue()
        {
            IsGuaranteedStopLoss = Position.IsGuaranteedStopLoss;
            _guaranteedStopLossStateValueSource.SetGsl(IsGuaranteedStopLoss);
        }

        private void OnTraderUpdated()
        {
            _isOrderTriggerMethodEnabledField.Refresh();
        }

        /// <summary>
        /// The base runs its own position handling first, and the guaranteed flag and its state
        /// source are refreshed afterwards.
        /// </summary>
        protected override void PositionChanged()
        {
            base.PositionChanged();
            SetIsGuaranteedStopLossValue();
        }

        /// <summary>
        /// The trader handler comes off before the fields are released, so a late trader update
        /// cannot refresh a calculated field that belongs to a torn-down view model. base.Dispose
        /// runs last.
        /// </summary>
        public override void Dispose()
        {
            _trader.Updated -= OnTraderUpdated;

            _isGuaranteedStopLossField.Dispose();
            _selectedTriggerMethodField.Dispose();
            _trailingStopLossField.Dispose();

            _isGuaranteedStopLossAllowedValueSource.Dispose();
            StopLossStateViewModel.Dispose();
            GuaranteedStopLossStateViewModel.Dispose();

            base.Dispose();
        }
    }
}
