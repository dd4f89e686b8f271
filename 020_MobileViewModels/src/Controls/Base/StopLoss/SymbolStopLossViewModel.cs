/*
 * Abstract base for a symbol's stop-loss input. It extends the protection view model with
 * stop-loss and guaranteed stop-loss states, trailing and guaranteed flags, and a choice of order
 * trigger method. Changes to pips and the enabled flag are pushed into the shared stop-loss
 * context. Whether the trigger method can be chosen is recalculated on each trader account update
 * and is false for limited-risk accounts. Dispose unsubscribes from the trader and releases the
 * fields and value sources it created.
 */
using Common.Domain.Account;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Common.ViewModels.Profit;
using Common.ViewModels.Protection.StopLoss;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Protection.StopLoss;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    public abstract class SymbolStopLossViewModel : SymbolProtectionViewModel, ISymbolStopLossViewModel
    {
        private readonly IMobileThreadSafeField<OrderTriggerMethod?> _entryPriceTriggerMethodField;
        private readonly IIsGuaranteedStopLossAllowedValueSource _isGuaranteedStopLossAllowedValueSource;
        private readonly ICalculatedField<bool> _isOrderTriggerMethodEnabledField;
        private readonly IStopLossContext _stopLossContext;
        private readonly ITradingAccountInfo _trader;
        protected readonly IGuaranteedStopLossStateValueSource GuaranteedStopLossStateValueSource;
        protected readonly IMobileThreadSafeField<bool> IsGuaranteedStopLossField;
        protected readonly IMobileThreadSafeField<bool> IsTrailingStopLossField;
        protected readonly IEagerValueSource<StopLossState> StopLossStateValueSource;

        protected SymbolStopLossViewModel(ISymbolStopLossViewModelValidator validator,
                                          IEntryPriceValueSource entryPriceValueSource,
                                          ISymbolContext symbolContext,
                                          IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
                                          ISizeContext sizeContext,
                                          IFrontendProfitValuesFactory profitValuesFactory,
                                          IPipsDefaultValueService pipsDefaultValueService,
                                          ITradingAccountInfo trader,
                                          IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource> estimatedPriceValueSourceFactory,
                                          ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
                                          IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
                                          IStopLossContext stopLossContext,
                                          IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory)
            : base(validator,
                   entryPriceValueSource,
                   symbolContext,
                   digitsInfoValueSourceFactory,
                   sizeContext,
                   profitValuesFactory,
                   pipsDefaultValueService,
                   estimatedPriceValueSourceFactory)
        {
            _trader = trader;
            _stopLossContext = stopLossContext;

            // The stop-loss state source is built for this symbol context, and the thread-safe
            // view model exposes it for binding.
            StopLossStateValueSource = symbolContextStopLossStateValueSourceFactory.Create(symbolContext).AsEager();
            StopLossStateViewModel = StopLossStateValueSource.ToThreadSafeViewModel();

            // The allowed source is created and owned here and disposed in Dispose; the guaranteed
            // stop-loss state is derived from it.
            _isGuaranteedStopLossAllowedValueSource = mobileIsGuaranteedStopLossAllowedValueSourceFactory.Create(symbolContext);
            GuaranteedStopLossStateValueSource = guaranteedStopLossStateValueSourceFactory.Create(_isGuaranteedStopLossAllowedValueSource);
            GuaranteedStopLossStateViewModel = GuaranteedStopLossStateValueSource.ToThreadSafeViewModel();

            // TriggerMethods is an auto-property initializer and is set before this constructor
            // body runs, so the first option is available as the default; each later selection
            // raises OrderTriggerMethodChanged.
            SelectedTriggerMethodField = MobileThreadSafeFields.CreateMutable(this, TriggerMethods.First(), () => OrderTriggerMethodChanged.Raise());
            // The entry price trigger method starts as null, meaning none has been set.
            _entryPriceTriggerMethodField = MobileThreadSafeFields.CreateMutable<OrderTriggerMethod?>(this);
            IsTrailingStopLossField = MobileThreadSafeFields.CreateMutable<bool>(this);
            IsGuaranteedStopLossField = MobileThreadSafeFields.CreateMutable<bool>(this);
            // The enabled flag is the inverse of the account's limited-risk setting, recalculated
            // only when Refresh is called from OnTraderUpdated.
            _isOrderTriggerMethodEnabledField = CalculatedFields.CreateCalculatedField(this, nameof(IsOrderTriggerMethodEnabled), () => !_trader.IsLimitedRisk);

            // This subscription is removed in Dispose; without that, the trader would keep calling
            // into a disposed view model.
            _trader.Updated += OnTraderUpdated;
        }

        public IThreadSafeValueSourceViewModel<StopLossState> StopLossStateViewModel { get; }

        public IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }

        public bool IsTrailingStopLoss
        {
            get => IsTrailingStopLossField.Get();
            set => IsTrailingStopLossField.Set(value);
        }

        public bool IsGuaranteedStopLoss
        {
            get => IsGuaranteedStopLossField.Get();
            set => IsGuaranteedStopLossField.Set(value);
        }

        public bool IsOrderTriggerMethodEnabled => _isOrderTriggerMethodEnabledField.Value;
        /// <summary>
        /// The interface member returns the underlying enum from the selected list option, not the
        /// option view model.
        /// </summary>
        OrderTriggerMethod ISelectedTriggerMethodProvider.SelectedTriggerMethod => SelectedTriggerMethod.Value;
        protected readonly IMobileThreadSafeField<IListOptionViewModelWithValue<OrderTriggerMethod>> SelectedTriggerMethodField;
        public IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; } = OrderTriggerMethods.All;

        public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
        {
            get => SelectedTriggerMethodField.Get();
            set => SelectedTriggerMethodField.Set(value);
        }

        public OrderTriggerMethod? EntryPriceTriggerMethod
        {
            get => _entryPriceTriggerMethodField.Get();
            set => _entryPriceTriggerMethodField.Set(value);
        }

        public event Action OrderTriggerMethodChanged;

        /// <summary>
        /// The base handler runs first, then the new pips value is copied to the stop-loss context
        /// so other readers of the context see it.
        /// </summary>
        protected override void OnPipsValueChanged()
        {
            base.OnPipsValueChanged();
            _stopLossContext.PipsValue = PipsValue;
        }

        /// <summary>
        /// The enabled flag is mirrored into the stop-loss context in the same way.
        /// </summary>
        protected override void OnIsEnabledChanged()
        {
            base.OnIsEnabledChanged();
            _stopLossContext.IsEnabled = IsEnabled;
        }

        private void OnTraderUpdated()
        {
            _isOrderTriggerMethodEnabledField.Refresh();
        }

        public override void Dispose()
        {
            // Unsubscribing first stops trader updates from refreshing fields that are about to be
            // disposed.
            _trader.Updated -= OnTraderUpdated;

            _isGuaranteedStopLossAllowedValueSource.Dispose();
            _entryPriceTriggerMethodField.Dispose();
            IsGuaranteedStopLossField.Dispose();
            IsTrailingStopLossField.Dispose();
            SelectedTriggerMethodField.Dispose();
            StopLossStateViewModel.Dispose();
            GuaranteedStopLossStateViewModel.Dispose();
            base.Dispose();
        }
    }
}
