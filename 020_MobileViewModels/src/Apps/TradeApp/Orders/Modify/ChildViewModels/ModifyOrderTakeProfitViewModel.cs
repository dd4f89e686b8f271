/*
 * Take-profit editor for changing a pending order. It builds on the symbol protection view model,
 * using a pending-order take-profit validator and the entry price context as its entry price
 * source. It sets the enabled flag and pips from the order's existing take profit and reports
 * whether either of them now differs. An estimated price source, with this view model as pips
 * provider, feeds the estimated distance view model. HasChanges is refreshed whenever the pips or
 * enabled field changes, and its callback raises HasChangesChanged.
 */
using System;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Protection;
using Common.ViewModels.ChangesTracking;
using Common.ViewModels.Profit;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.ValueSources.Threading;


namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    [Export(InstanceKind.PerDependency, typeof(IModifyOrderTakeProfitViewModel))]
    public class ModifyOrderTakeProfitViewModel : SymbolProtectionViewModel, IModifyOrderTakeProfitViewModel
    {
        private readonly IOrderPipsCalculationService _orderPipsCalculationService;
        private readonly IContext<IOrder> _pendingOrderContext;
        private readonly ICalculatedField<bool> _hasChanges;
        private readonly IWhenAnyChangedEventSource _whenAnyChangedEventSource;
        private readonly IEstimatedPriceValueSource _pendingOrderTakeProfitPriceValueSource;
        
        public ModifyOrderTakeProfitViewModel(ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext,
            IFrontendProfitValuesFactory profitValuesFactory,
            ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
            ISymbolTakeProfitViewModelValidatorFactory validatorFactory,
            IOrderPipsCalculationService orderPipsCalculationService,
            IContext<IOrder> pendingOrderContext,
            IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
            IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource> estimatedPriceValueSourceFactory,
            IEstimatedDistanceValueSourceFactory estimatedDistanceValueSourceFactory,
            IFactory<IEntryPriceContextValueSource> entryPriceContextValueSource)
            : base(validatorFactory.CreateValidatorForPendingOrder(symbolContext, tradeSideContext, entryPriceContext),
                entryPriceContextValueSource.Create(), symbolContext, digitsInfoValueSourceFactory,
                sizeContext, profitValuesFactory, takeProfitPipsDefaultValueService, estimatedPriceValueSourceFactory)
        {
            // Relies on EntryPriceValueSource already being set by the base constructor.
            _pendingOrderTakeProfitPriceValueSource = estimatedPriceValueSourceFactory.Create(EntryPriceValueSource, this);
            EstimatedDistanceViewModel = estimatedDistanceValueSourceFactory.Create(_pendingOrderTakeProfitPriceValueSource, this).ToThreadSafeViewModel();

            _orderPipsCalculationService = orderPipsCalculationService;
            // Must be assigned before OriginalOrder is read on the next line.
            _pendingOrderContext = pendingOrderContext;

            // When the order has no take profit, the enabled flag and pips keep the values the
            // base gave them.
            var originalProtectionInPips = _orderPipsCalculationService.GetTakeProfitProtectionInPips(OriginalOrder);
            if (originalProtectionInPips.HasValue)
            {
                IsEnabled = true;
                // Unlike the stop-loss editor, the pips are kept with the sign the service
                // returns.
                PipsValue = originalProtectionInPips.Value;
            }

            // Created after the initial values are set, so an untouched form starts with no
            // changes.
            _hasChanges = CalculatedFields.CreateCalculatedField(this, "HasChanges", CalculateHasChanges, () => HasChangesChanged.Raise());

            _whenAnyChangedEventSource = whenAnyChangedEventSourceFactory.Create(
                () => _hasChanges.Refresh(),
                PipsValueField,
                IsEnabledField
            );
        }

        public OrderTriggerMethod SelectedTriggerMethod { get; }

        public event Action OrderTriggerMethodChanged;

        public IThreadSafeValueSourceViewModel<decimal?> EstimatedDistanceViewModel { get; }

        private IOrder OriginalOrder => _pendingOrderContext.Value;

        public bool HasChanges => _hasChanges.Value;

        public event Action HasChangesChanged;

        /// <summary>
        /// The service is called again on each check, so the comparison follows the order the
        /// context holds now.
        /// </summary>
        private bool CalculateHasChanges()
        {
            var originalProtectionInPips = _orderPipsCalculationService.GetTakeProfitProtectionInPips(OriginalOrder);

            // For example, with an order at 40 pips and the user at 50 with the switch on, the
            // result is true. With both sides off, the pips are ignored and the result is false.
            return IsEnabled != originalProtectionInPips.HasValue ||
                   (IsEnabled && originalProtectionInPips.HasValue && PipsValue != originalProtectionInPips.Value);
        }

        public override void Dispose()
        {
            // Stops change notifications first, then disposes the distance view model and the
            // price source this class created, then the base.
            _whenAnyChangedEventSource.Dispose();
            EstimatedDistanceViewModel.Dispose();
            _pendingOrderTakeProfitPriceValueSource.Dispose();

            base.Dispose();
        }
    }
}
