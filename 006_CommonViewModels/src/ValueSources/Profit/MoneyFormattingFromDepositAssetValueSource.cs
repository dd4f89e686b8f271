/*
 * Formats a nullable money amount in the account's deposit asset, using that asset's display name
 * and digit count from IDepositAssetProvider. It recalculates when the amount invalidates or when
 * the provider's ready state changes. It disposes the amount source on dispose.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.ValueSources.Profit
{
    public sealed class MoneyFormattingFromDepositAssetValueSource : ValueSourcePerDependency<string>,
        IIsReadyChangedListener
    {
        private readonly IDepositAssetProvider _depositAssetProvider;

        private readonly IMoneyFormatter _moneyFormatter;

        private readonly IValueSourcePerDependency<decimal?> _moneyValueSource;

        public MoneyFormattingFromDepositAssetValueSource(IValueSourcePerDependency<decimal?> moneyValueSource,
            IMoneyFormatter moneyFormatter, IDepositAssetProvider depositAssetProvider) : base(ThreadKind.UI)
        {
            _moneyValueSource = moneyValueSource;
            _moneyFormatter = moneyFormatter;
            _depositAssetProvider = depositAssetProvider;

            // Invalidate itself is the handler, so the same delegate must be removed in Dispose.
            _moneyValueSource.Invalidated += Invalidate;
            _depositAssetProvider.IsReadyChangedEvent.AddListener(this);
        }

        public override void Dispose()
        {
            _depositAssetProvider.IsReadyChangedEvent.RemoveListener(this);
            _moneyValueSource.Invalidated -= Invalidate;
            _moneyValueSource.Dispose();

            base.Dispose();
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            // Until the provider is ready an empty string is shown, because the deposit asset's
            // name and digits are not read before then.
            if (!_depositAssetProvider.IsReady)
            {
                return string.Empty;
            }

            // A ready provider with no amount shows the localized no-quotes text instead of a
            // number.
            if (!_moneyValueSource.Value.HasValue)
            {
                return MobileStrings.NoQuotes;
            }

            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_moneyValueSource.Value.Value,
                _depositAssetProvider.DepositAsset.Info.DisplayName, _depositAssetProvider.DepositAsset.Info.Digits);
        }
    }
}
