/*
 * Provides the stop-loss input for a new order, built on SymbolStopLossViewModel with every
 * dependency passed straight through. On top of the base, it keeps two defaults in step with
 * access state. The stop loss is enabled only when the stop-loss state is FullAccess, and it is
 * marked guaranteed only when the guaranteed-stop-loss state is FullAccess. Both defaults are
 * applied once in the constructor and again on every invalidation of the matching state source.
 * Dispose removes both handlers before disposing the base.
 */
using Common.Domain.Account;
using Common.Domain.Protection.StopLoss;
using Common.ViewModels.Profit;
using Common.ViewModels.Protection.StopLoss;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Protection.StopLoss;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder {
[Export(InstanceKind.PerDependency, typeof(ICreateOrderStopLossViewModel))]
    public class CreateOrderStopLossViewModel : SymbolStopLossViewModel, ICreateOrderStopLossViewModel
    {
        public CreateOrderStopLossViewModel(
            ISymbolStopLossViewModelValidator validator, 
            IEntryPriceValueSource entryPriceValueSource, 
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            ISizeContext sizeContext,
            IFrontendProfitValuesFactory profitValuesFactory,
            IStopLossPipsDefaultValueService stopLossPipsDefaultValueService,
            ITradingAccountInfo trader,
            IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource> estimatedPriceValueSourceFactory,
            ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
            IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
            IStopLossContext stopLossContext,
            IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory)
            : base(
                validator, 
                entryPriceValueSource, 
                symbolContext,
                digitsInfoValueSourceFactory,
                sizeContext,
                profitValuesFactory,
                stopLossPipsDefaultValueService,
                trader,
                estimatedPriceValueSourceFactory,
                symbolContextStopLossStateValueSourceFactory,
                guaranteedStopLossStateValueSourceFactory,
                stopLossContext,
                mobileIsGuaranteedStopLossAllowedValueSourceFactory)
        {
            // Handlers are attached before the defaults are computed, so a later state change
            // reapplies them.
            StopLossStateValueSource.Invalidated += OnStopLossStateInvalidated;
            GuaranteedStopLossStateValueSource.Invalidated += OnGuaranteedStopLossStateInvalidated;
            // The guaranteed flag and the enabled flag each depend only on their own state source,
            // so their order here does not change either result.
            SetDefaultIsGuaranteedStopLoss();
            SetDefaultIsEnabled();
        }

        private void SetDefaultIsEnabled()
        {
            // Any state other than FullAccess leaves the stop loss disabled by default.
            IsEnabled = StopLossStateValueSource.Value == StopLossState.FullAccess;
        }

        private void SetDefaultIsGuaranteedStopLoss()
        {
            // Any guaranteed-stop-loss state other than FullAccess leaves the order unguaranteed.
            IsGuaranteedStopLoss = GuaranteedStopLossStateValueSource.Value == GuaranteedStopLossState.FullAccess;
        }

        /// <summary>
        /// Each invalidation overwrites the current IsEnabled with the recomputed default,
        /// including a value the user has set.
        /// </summary>
        private void OnStopLossStateInvalidated()
        {
            SetDefaultIsEnabled();
        }

        /// <summary>
        /// As with IsEnabled, an invalidation replaces the current IsGuaranteedStopLoss with the
        /// recomputed default.
        /// </summary>
        private void OnGuaranteedStopLossStateInvalidated()
        {
            SetDefaultIsGuaranteedStopLoss();
        }

        public override void Dispose()
        {
            // The handlers are detached first so that neither state source keeps calling into this
            // object during or after base disposal.
            StopLossStateValueSource.Invalidated -= OnStopLossStateInvalidated;
            GuaranteedStopLossStateValueSource.Invalidated -= OnGuaranteedStopLossStateInvalidated;
            base.Dispose();
        }
    }
}
