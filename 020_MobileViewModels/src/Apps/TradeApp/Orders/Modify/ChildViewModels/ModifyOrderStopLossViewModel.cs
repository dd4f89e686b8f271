/*
 * Stop-loss editor for changing a pending order. It builds on the symbol stop-loss view model,
 * using a new-pending-order validator and an entry price source read from the entry price context.
 * It sets the enabled, trailing, guaranteed, pips and trigger method values from the order's
 * existing stop loss and reports whether any of them now differ. The pips calculation service
 * turns the order's stop loss into pips both when the values are first set and on every change
 * check. A separate estimated price source, with this view model as pips provider, feeds the
 * estimated distance view model.
 */
using System;
using System.Linq;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Protection;
using Common.ViewModels.ChangesTracking;
using Common.ViewModels.Profit;
using Common.ViewModels.Protection.StopLoss;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Protection.StopLoss;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Threading;


namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    [Export(InstanceKind.PerDependency, typeof(IModifyOrderStopLossViewModel))]
    public class ModifyOrderStopLossViewModel : SymbolStopLossViewModel, IModifyOrderStopLossViewModel
    {
        private readonly ICalculatedField<bool> _hasChanges;
        private readonly IOrderPipsCalculationService _orderPipsCalculationService;
        private readonly IContext<IOrder> _pendingOrderContext;
        private readonly IEstimatedPriceValueSource _pendingOrderStopLossPriceValueSource;
        private readonly IWhenAnyChangedEventSource _whenAnyChangedEventSource;

        public ModifyOrderStopLossViewModel(
            ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext,
            ISizeContext sizeContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IFrontendProfitValuesFactory profitValuesFactory,
            IStopLossPipsDefaultValueService stopLossPipsDefaultValueService,
            ISymbolStopLossViewModelValidatorFactory validatorFactory,
            ITradingAccountInfo trader,
            IOrderPipsCalculationService orderPipsCalculationService,
            IContext<IOrder> pendingOrderContext,
            IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
            IEstimatedDistanceValueSourceFactory estimatedDistanceValueSourceFactory,
            IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource> estimatedPriceValueSourceFactory,
            IFactory<IEntryPriceContextValueSource> entryPriceContextValueSourceFactory,
            ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
            IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
            IStopLossContext stopLossContext,
            IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory)
            : base(validatorFactory.CreateNewPendingOrderValidator(symbolContext, tradeSideContext, entryPriceContext),
                entryPriceContextValueSourceFactory.Create(), symbolContext, digitsInfoValueSourceFactory, sizeContext,
                profitValuesFactory, stopLossPipsDefaultValueService, trader, estimatedPriceValueSourceFactory,
                symbolContextStopLossStateValueSourceFactory, guaranteedStopLossStateValueSourceFactory,
                stopLossContext, mobileIsGuaranteedStopLossAllowedValueSourceFactory)
        {
            // EntryPriceValueSource comes from the base, so this step needs the base constructor
            // to have run. The view model itself serves as the pips provider.
            _pendingOrderStopLossPriceValueSource = estimatedPriceValueSourceFactory.Create(EntryPriceValueSource, this);
            // The distance is derived from this stop-loss price estimate and exposed for binding
            // through EstimatedDistanceViewModel.
            EstimatedDistanceViewModel = estimatedDistanceValueSourceFactory.Create(_pendingOrderStopLossPriceValueSource, this).ToThreadSafeViewModel();

            _orderPipsCalculationService = orderPipsCalculationService;
            // Must be assigned before the next line, which reads Order through this field.
            _pendingOrderContext = pendingOrderContext;

            // A null result means the order has no stop loss, which leaves the editor disabled and
            // the pips at the base's value.
            var originalProtectionInPips = _orderPipsCalculationService.GetStopLossProtectionInPips(Order);
            IsEnabled = originalProtectionInPips.HasValue;
            IsTrailingStopLoss = Order.IsStopLossTrailing;
            IsGuaranteedStopLoss = Order.IsGuaranteedStopLoss;

            // Passes the order's guaranteed flag to the state source, so that source starts in
            // step with IsGuaranteedStopLoss.
            GuaranteedStopLossStateValueSource.SetGsl(IsGuaranteedStopLoss);

            if (originalProtectionInPips.HasValue)
            {
                // Stop-loss pips are kept as a negative distance whatever sign the service
                // returns. For example, 25 and -25 both become -25.
                PipsValue = -Math.Abs(originalProtectionInPips.Value);
                // A missing trigger method becomes the enum default, and First throws if no entry
                // in All matches it.
                var stopLossTriggerMethod = Order.StopLossTriggerMethod.GetValueOrDefault();
                SelectedTriggerMethod = OrderTriggerMethods.All.First(m => m.Value == stopLossTriggerMethod);
            }

            // Created only after every initial value is set, so the first result reads no changes.
            _hasChanges = CalculatedFields.CreateCalculatedField(this, "HasChanges", CalculateHasChanges, () => HasChangesChanged.Raise());
            // These five fields are the ones CalculateHasChanges compares, so a change to any of
            // them refreshes HasChanges.
            _whenAnyChangedEventSource = whenAnyChangedEventSourceFactory.Create(
                () => _hasChanges.Refresh(),
                IsEnabledField,
                IsGuaranteedStopLossField,
                IsTrailingStopLossField,
                PipsValueField,
                SelectedTriggerMethodField
            );
        }

        private IOrder Order => _pendingOrderContext.Value;

        public IThreadSafeValueSourceViewModel<decimal?> EstimatedDistanceViewModel { get; }

        public bool HasChanges => _hasChanges.Value;

        public event Action HasChangesChanged;

        /// <summary>
        /// Checks in order and stops at the first difference, using the order as the context holds
        /// it now. For example, if the order has a 20-pip stop and the user sets -30, enabled
        /// matches and both sides have a stop, then -30 differs from -20, so the result is true.
        /// </summary>
        private bool CalculateHasChanges()
        {
            var originalProtectionInPips = _orderPipsCalculationService.GetStopLossProtectionInPips(Order);

            if (IsEnabled != originalProtectionInPips.HasValue)
            {
                return true;
            }

            // When the stop loss is off on both sides, differences in pips, trigger method,
            // trailing or guaranteed flags do not count.
            if (!IsEnabled || !originalProtectionInPips.HasValue)
            {
                return false;
            }

            // Uses the same negative normalisation as the constructor, so an untouched value
            // compares equal.
            if (PipsValue != -Math.Abs(originalProtectionInPips.Value))
            {
                return true;
            }

            var stopLossTriggerMethod = Order.StopLossTriggerMethod.GetValueOrDefault();
            if (SelectedTriggerMethod.Value != stopLossTriggerMethod)
            {
                return true;
            }

            if (IsTrailingStopLoss != Order.IsStopLossTrailing)
            {
                return true;
            }

            if (IsGuaranteedStopLoss != Order.IsGuaranteedStopLoss)
            {
                return true;
            }

            return false;
        }

        public override void Dispose()
        {
            // Stops change notifications first, then disposes the distance view model and the
            // price source this class created, then the base.
            _whenAnyChangedEventSource.Dispose();
            EstimatedDistanceViewModel.Dispose();
            _pendingOrderStopLossPriceValueSource.Dispose();

            base.Dispose();
        }
    }
}
