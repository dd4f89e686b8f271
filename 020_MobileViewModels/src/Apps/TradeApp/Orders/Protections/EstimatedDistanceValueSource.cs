/*
 * Exposes, on the main thread, the current distance value that the order values factory computes
 * for a protection price. The value stays current as the price, trigger method, symbol or trade
 * side change. It holds one inner value source built for a fixed set of inputs. On each change it
 * disposes that source, rebuilds it, and then invalidates itself so the next read recalculates.
 * While the price is null or outside the valid symbol price range there is no inner source, and
 * the value is null. The factory below supplies the shared account, symbol and side contexts.
 * Callers supply only the price source and trigger method provider, and they own the result's
 * disposal.
 */
using Common.Domain;
using Common.Domain.ValueSources;
using Common.ViewModels.Orders.Price;
using Common.ViewModels.ValueSources.Orders;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    public class EstimatedDistanceValueSource : ValueSource<decimal?>, IEstimatedDistanceValueSource
    {
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly IValueSource<decimal?> _protectionPriceValueSource;
        private readonly ISelectedTriggerMethodProvider _selectedTriggerMethodProvider;
        private readonly IContext<Common.Domain.Symbols.ISymbol> _symbolContext;
        private readonly Common.Domain.Account.ITradingAccountInfo _trader;
        private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;
        /// <summary>
        /// Null whenever the protection price is null or out of range. It is replaced whole, never
        /// updated, because the price, symbol, side and trigger method are fixed when it is
        /// created.
        /// </summary>
        private IValueSourcePerDependency<decimal?> _innerValueSource;

        public EstimatedDistanceValueSource(IValueSource<decimal?> protectionPriceValueSource,
            ISelectedTriggerMethodProvider selectedTriggerMethodProvider,
            Common.Domain.Account.ITradingAccountInfo trader, IContext<Common.Domain.Symbols.ISymbol> symbolContext,
            IContext<Common.Domain.TradeSide> tradeSideContext, IOrderValuesFactory orderValuesFactory)
            : base(ThreadKind.Main)
        {
            _protectionPriceValueSource = protectionPriceValueSource;
            _selectedTriggerMethodProvider = selectedTriggerMethodProvider;
            _trader = trader;
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _orderValuesFactory = orderValuesFactory;

            // A price change must rebuild the inner source, because the price is passed in at
            // creation and not read again afterwards.
            _protectionPriceValueSource.Invalidated += OnProtectionPriceValueSourceInvalidated;
            _selectedTriggerMethodProvider.OrderTriggerMethodChanged += OnInnerValueSourceParameterChanged;
            _symbolContext.ValueChanged += OnInnerValueSourceParameterChanged;
            _tradeSideContext.ValueChanged += OnInnerValueSourceParameterChanged;

            // Built once here so that a valid price already has an inner source before any event
            // fires.
            RecreateInnerValueSourceIfPossible();
        }

        /// <summary>
        /// Shared by the trigger method, symbol and side events. It rebuilds first and invalidates
        /// second, so the next CalculateValue reads the new inner source.
        /// </summary>
        private void OnInnerValueSourceParameterChanged()
        {
            RecreateInnerValueSourceIfPossible();
            Invalidate();
        }

        private void OnProtectionPriceValueSourceInvalidated()
        {
            RecreateInnerValueSourceIfPossible();
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            // Null when no inner source exists, which covers a missing or out-of-range protection
            // price.
            return _innerValueSource?.Value;
        }

        private void RecreateInnerValueSourceIfPossible()
        {
            var symbol = _symbolContext.Value;
            // The context's trade side is inverted before it is passed on, so the distance is
            // requested for the opposite side to the one the context holds.
            var orderTradeSide = _tradeSideContext.Value.Invert();
            var protectionPrice = _protectionPriceValueSource.Value;
            var triggerMethod = _selectedTriggerMethodProvider.SelectedTriggerMethod;

            // The old inner source is dropped before the validity check. An invalid price
            // therefore leaves no stale distance behind, and CalculateValue returns null.
            UnsubscribeAndDisposeInnerValueSourceIfNotNull();
            if (protectionPrice == null || !SymbolPriceValidator.PriceIsInValidRange(protectionPrice.Value))
            {
                return;
            }

            // For example, a valid price of 1.2345 with the selected trigger method gives one
            // inner source for exactly those values. A later change to 1.2350 disposes that source
            // and builds another.
            _innerValueSource = _orderValuesFactory.CreateCurrentDistanceValue(_trader, symbol, orderTradeSide,
                protectionPrice.Value, triggerMethod);
            // Changes inside the inner source surface as this source's own invalidation.
            _innerValueSource.Invalidated += OnInnerValueSourceInvalidated;
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        /// <summary>
        /// Unsubscribes before disposing, so the old source can no longer invalidate this one. It
        /// can be called repeatedly because the field is nulled at the end.
        /// </summary>
        private void UnsubscribeAndDisposeInnerValueSourceIfNotNull()
        {
            if (_innerValueSource == null)
            {
                return;
            }

            _innerValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _innerValueSource.Dispose();
            _innerValueSource = null;
        }

        /// <summary>
        /// Releases the inner source and detaches from all four inputs. Without this, those inputs
        /// keep this object reachable through their event handlers and keep calling it.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeAndDisposeInnerValueSourceIfNotNull();
            _protectionPriceValueSource.Invalidated -= OnProtectionPriceValueSourceInvalidated;
            _selectedTriggerMethodProvider.OrderTriggerMethodChanged -= OnInnerValueSourceParameterChanged;
            _symbolContext.ValueChanged -= OnInnerValueSourceParameterChanged;
            _tradeSideContext.ValueChanged -= OnInnerValueSourceParameterChanged;
        }
    }

    /// <summary>
    /// PerLifetimeScope, so every distance source created in one scope shares the same trader,
    /// symbol and trade side contexts.
    /// </summary>
    [Export(InstanceKind.PerLifetimeScope, typeof(IEstimatedDistanceValueSourceFactory))]
    public class EstimatedDistanceValueSourceFactory : IEstimatedDistanceValueSourceFactory
    {
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly IContext<Common.Domain.Symbols.ISymbol> _symbolContext;
        private readonly Common.Domain.Account.ITradingAccountInfo _trader;
        private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        public EstimatedDistanceValueSourceFactory(Common.Domain.Account.ITradingAccountInfo trader,
            IContext<Common.Domain.Symbols.ISymbol> symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext,
            IOrderValuesFactory orderValuesFactory)
        {
            _trader = trader;
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _orderValuesFactory = orderValuesFactory;
        }

        /// <summary>
        /// Every call returns a new source that the caller owns and must dispose.
        /// </summary>
        public IEstimatedDistanceValueSource Create(IValueSource<decimal?> protectionPriceValueSource,
            ISelectedTriggerMethodProvider selectedTriggerMethodProvider)
        {
            return new EstimatedDistanceValueSource(protectionPriceValueSource, selectedTriggerMethodProvider, _trader,
                _symbolContext, _tradeSideContext, _orderValuesFactory);
        }
    }
}
