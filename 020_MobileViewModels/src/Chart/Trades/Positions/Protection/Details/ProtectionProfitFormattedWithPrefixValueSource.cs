/*
 * Turns a protection's profit into display text with a sign prefix and the deposit asset's name,
 * for the chart's protection details. The constructor builds a profit source from the given
 * protection and price source. That source's Invalidated event and the deposit provider's
 * IsReadyChanged event both invalidate this source. CalculateValue then formats the latest profit.
 * Until both the deposit asset and a profit are available, the text is an empty string.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Listeners;
using Common.ViewModels.Formatting;
using Common.Domain.ValueSources;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
    public class ProtectionProfitFormattedWithPrefixValueSource : ValueSourcePerDependency<string>, IProtectionProfitFormattedWithPrefixValueSource,
                                                                  IUpdatedEventListener
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IValueSourcePerDependency<decimal?> _protectionProfitValueSource;

        public ProtectionProfitFormattedWithPrefixValueSource(IProtection protection,
                                                              IProtectionProfitValueSourceFactory protectionProfitValueSourceFactory,
                                                              IProtectionPriceValueSource protectionPriceValueSource,
                                                              IDepositAssetProvider depositAssetProvider, IMoneyFormatter moneyFormatter)
            : base(ThreadKind.Main)
        {
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
            // The profit source is built here for this protection and price, so it is owned and
            // disposed here.
            _protectionProfitValueSource = protectionProfitValueSourceFactory.Create(protection, protectionPriceValueSource);

            // A change in either the profit or the deposit readiness invalidates the text, so
            // listeners of this source get a fresh string.
            _protectionProfitValueSource.Invalidated += OnUpdated;
            _depositAssetProvider.IsReadyChanged += OnUpdated;
        }

        public void OnUpdated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            // The deposit asset supplies both the name and the digits, so nothing is formatted
            // before the provider is ready.
            if (!_depositAssetProvider.IsReady)
                return string.Empty;

            decimal? value = _protectionProfitValueSource.Value;
            // A null profit means the profit source could not compute one yet; an empty string is
            // shown instead of a number.
            if (value == null)
                return string.Empty;

            // The deposit asset's digits set the precision, and its display name is passed as the
            // currency label next to the signed amount.
            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(value.Value, _depositAssetProvider.DepositAsset.DisplayName,
                                                                      _depositAssetProvider.DepositAsset.Info.Digits);
        }

        public override void Dispose()
        {
            // Both handlers are removed before the profit source is disposed, so its teardown
            // cannot call back into this source.
            _protectionProfitValueSource.Invalidated -= OnUpdated;
            _depositAssetProvider.IsReadyChanged -= OnUpdated;
            _protectionProfitValueSource.Dispose();
            base.Dispose();
        }
    }
}
