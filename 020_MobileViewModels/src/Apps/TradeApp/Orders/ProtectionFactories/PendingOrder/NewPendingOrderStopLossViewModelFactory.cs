/*
 * Builds the stop-loss view model for a new pending order, where the entry price is held in an
 * entry price context instead of being derived from the symbol and trade side. It wraps that
 * context as a value source. It then asks the validator factory for a pending-order validator that
 * also receives the entry price context. Finally the container-supplied factory combines the two
 * into the view model.
 */
using System;
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder
{
    [Export(InstanceKind.PerDependency, typeof(INewPendingOrderStopLossViewModelFactory))]
    public class NewPendingOrderStopLossViewModelFactory : INewPendingOrderStopLossViewModelFactory
    {
        private readonly IFactory<ISymbolStopLossViewModelValidator, IEntryPriceValueSource,
            ICreateOrderStopLossViewModel> _createOrderStopLossViewModelFactory;

        /// <summary>
        /// Lazy, so the validator factory is resolved on the first Create call and then reused for
        /// every later call on this instance.
        /// </summary>
        private readonly Lazy<ISymbolStopLossViewModelValidatorFactory> _symbolStopLossViewModelValidatorFactory;

        public NewPendingOrderStopLossViewModelFactory(
            IFactory<ISymbolStopLossViewModelValidator, IEntryPriceValueSource, ICreateOrderStopLossViewModel>
                createOrderStopLossViewModelFactory,
            Lazy<ISymbolStopLossViewModelValidatorFactory> symbolStopLossViewModelValidatorFactory)
        {
            _createOrderStopLossViewModelFactory = createOrderStopLossViewModelFactory;
            _symbolStopLossViewModelValidatorFactory = symbolStopLossViewModelValidatorFactory;
        }

        public ISymbolStopLossViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext)
        {
            // A new wrapper per call around the context passed in. The view model's entry price
            // and the validator below therefore read the same context.
            var entryPriceContextValueSource = new EntryPriceContextValueSource(entryPriceContext);
            // The pending-order validator receives the entry price context as well as the symbol
            // and side, which the market-order validator does not.
            var symbolStopLossViewModelValidator =
                _symbolStopLossViewModelValidatorFactory.Value.CreateNewPendingOrderValidator(symbolContext,
                    tradeSideContext, entryPriceContext);
            var createOrderStopLossViewModel =
                _createOrderStopLossViewModelFactory.Create(symbolStopLossViewModelValidator,
                    entryPriceContextValueSource);

            return createOrderStopLossViewModel;
        }
    }
}
