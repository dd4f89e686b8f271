/*
 * Backs the market-range input on the create-order screen, taking its persisted state and
 * validation from MarketRangeViewModelBase. It exposes the spot price for the current trade side.
 * Validation errors are refreshed whenever either the symbol context or the trade-side context
 * changes. Digit formatting comes from a value source built for the same symbol context and
 * wrapped for thread-safe use. The constructor subscribes to both contexts, and Dispose
 * unsubscribes them and disposes the digits view model before the base.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Context;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    [Export(InstanceKind.PerDependency, typeof(ICreateOrderMarketRangeViewModel))]
    public class CreateOrderMarketRangeViewModel : MarketRangeViewModelBase, ICreateOrderMarketRangeViewModel
    {
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        public CreateOrderMarketRangeViewModel(
            CreateOrderMarketRangeViewModelMemento memento,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IContext<TradeSide> tradeSideContext,
            ISymbolMarketRangeViewModelValidator validator) : base(memento, validator)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            DigitsInfoViewModel = digitsInfoValueSourceFactory.Create(symbolContext).ToThreadSafeViewModel();

            _symbolContext.ValueChanged += RefreshErrors;
            _tradeSideContext.ValueChanged += RefreshErrors;
        }

        /// <summary>
        /// A Sell side reads the symbol's bid and every other side reads its ask, so switching
        /// sides changes the reference price.
        /// </summary>
        public Quote? SpotPrice => _tradeSideContext.Value == TradeSide.Sell ? _symbolContext.Value.Bid : _symbolContext.Value.Ask;

        /// <summary>
        /// Reports the full decimal range, so neither this property nor MaxValue imposes a bound of
        /// its own.
        /// </summary>
        public override decimal MinValue => decimal.MinValue;

        public override decimal MaxValue => decimal.MaxValue;

        public override void Dispose()
        {
            _symbolContext.ValueChanged -= RefreshErrors;
            _tradeSideContext.ValueChanged -= RefreshErrors;
            DigitsInfoViewModel.Dispose();
            base.Dispose();
        }
    }
}
