/*
 * Produces the estimated-margin text for the selected trade side. It takes the buy or sell figure
 * from an expected margin value source and formats it in the deposit asset with that asset's digit
 * count. The margin source can be replaced at runtime. Recreating it releases the old source,
 * builds a new one from the symbol, account, stop-loss and size contexts, subscribes to it, and
 * invalidates this source so the text is recalculated.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Symbols;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.ValueSources.Profit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    [Export(InstanceKind.PerDependency, typeof(ITradeSideAwareExpectedMarginDescriptionValueSource))]
    public partial class TradeSideAwareExpectedMarginDescriptionValueSource : ValueSourcePerDependency<string>,
        ITradeSideAwareExpectedMarginDescriptionValueSource
    {
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        private readonly IExpectedMarginInDepositAssetValueSourceFactory _expectedMarginInDepositAssetValueSourceFactory;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ISizeContext _sizeContext;
        private readonly IStopLossContext _stopLossContext;
        private readonly ISymbolContext _symbolContext;
        private readonly ITradingAccountInfo _trader;
        private readonly IContext<TradeSide> _tradeSideContext;
        /// <summary>
        /// CalculateValue reads this field without a null check, so it must be assigned before the
        /// first calculation.
        /// </summary>
        private IValueSourcePerDependency<ExpectedMargin?> _expectedMarginValueSource;

        
        private void RecreateExpectedMarginInDepositAssetValueSource()
        {
            UnsubscribeAndDisposeExpectedMarginValueSourceIfNeeded();
            _expectedMarginValueSource = _expectedMarginInDepositAssetValueSourceFactory.Create(_symbolContext,
                _trader,
                _stopLossContext,
                _sizeContext);
            SubscribeToValueSource();
            // Invalidating after the swap makes the next read use the new source rather than a
            // value based on the old one.
            this.Invalidate();
        }

        protected override string CalculateValue()
        {
            var expectedMargin = _expectedMarginValueSource.Value;
            // Any side other than Buy falls through to the sell text and the sell margin. A null
            // margin shows a dash for either side.
            if (_tradeSideContext.Value == TradeSide.Buy)
            {
                return string.Format(MobileStrings.Volume_EstBuyMargin_0,
                    expectedMargin == null ? MobileStrings.Dash : Format(expectedMargin.Value.BuyMargin));
            }

            return string.Format(MobileStrings.Volume_EstSellMargin_0,
                expectedMargin == null ? MobileStrings.Dash : Format(expectedMargin.Value.SellMargin));
        }

        /// <summary>
        /// The deposit asset name and digit count are read on every call, so a change takes effect
        /// at the next recalculation.
        /// </summary>
        private string Format(decimal expectedMargin)
        {
            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(expectedMargin,
                _depositAssetNameEagerValueSource.Value, _depositAssetDigitsEagerValueSource.Value);
        }
    }
}
