/*
 * Keeps the expected margin description in step with its inputs. The constructor stores every
 * dependency, hooks symbol changes to RecreateExpectedMarginInDepositAssetValueSource and trade
 * side, deposit asset name and digits changes to Invalidate, then calls the recreate method once.
 * The current expected-margin source lives in _expectedMarginValueSource; SubscribeToValueSource
 * hooks its invalidation, and UnsubscribeAndDisposeExpectedMarginValueSourceIfNeeded unhooks,
 * disposes and clears it. Dispose removes every handler added here and releases that source before
 * running the base cleanup.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Mobile.Domain.Context;
using Mobile.ViewModels.ValueSources.Profit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    public partial class TradeSideAwareExpectedMarginDescriptionValueSource
    {
        /// <summary>
        /// All fields are assigned before any handler is attached, because the handlers read those
        /// fields.
        /// </summary>
        public TradeSideAwareExpectedMarginDescriptionValueSource(ISymbolContext symbolContext,
            ITradingAccountInfo trader,
            IStopLossContext stopLossContext,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            IExpectedMarginInDepositAssetValueSourceFactory expectedMarginInDepositAssetValueSourceFactory,
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IMoneyFormatter moneyFormatter)
        {
            _symbolContext = symbolContext;
            _trader = trader;
            _stopLossContext = stopLossContext;
            _sizeContext = sizeContext;
            _tradeSideContext = tradeSideContext;
            _expectedMarginInDepositAssetValueSourceFactory = expectedMarginInDepositAssetValueSourceFactory;
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _moneyFormatter = moneyFormatter;

            // A symbol change goes to the recreate method instead of a plain Invalidate.
            _symbolContext.ValueChanged += RecreateExpectedMarginInDepositAssetValueSource;
            // These three inputs only need the description recomputed, so they all route to
            // Invalidate.
            _tradeSideContext.ValueChanged += Invalidate;
            _depositAssetNameEagerValueSource.Invalidated += Invalidate;
            _depositAssetDigitsEagerValueSource.Invalidated += Invalidate;
            // Called once here so the first value does not wait for a symbol change event.
            RecreateExpectedMarginInDepositAssetValueSource();
        }

        private void SubscribeToValueSource()
        {
            // Dereferences the field without a null check, so a source must be assigned first.
            _expectedMarginValueSource.Invalidated += Invalidate;
        }

        private void UnsubscribeAndDisposeExpectedMarginValueSourceIfNeeded()
        {
            // With no source held there is nothing to release, so a repeated call does nothing.
            if (_expectedMarginValueSource == null)
            {
                return;
            }

            // The handler is removed before disposal so the old source stops reaching Invalidate,
            // and clearing the field makes a second call return early.
            _expectedMarginValueSource.Invalidated -= Invalidate;
            _expectedMarginValueSource.Dispose();
            _expectedMarginValueSource = null;
        }

        /// <summary>
        /// Each handler is removed with the same method it was added with; otherwise the contexts
        /// would keep calling into this disposed instance.
        /// </summary>
        public override void Dispose()
        {
            _symbolContext.ValueChanged -= RecreateExpectedMarginInDepositAssetValueSource;
            _tradeSideContext.ValueChanged -= Invalidate;
            _depositAssetNameEagerValueSource.Invalidated -= Invalidate;
            _depositAssetDigitsEagerValueSource.Invalidated -= Invalidate;
            // Releases the current expected-margin source, if any, before the base cleanup runs.
            UnsubscribeAndDisposeExpectedMarginValueSourceIfNeeded();
            base.Dispose();
        }
    }
}
