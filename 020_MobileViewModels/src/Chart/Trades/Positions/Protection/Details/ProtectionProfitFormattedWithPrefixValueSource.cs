using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Listeners;
using Common.ViewModels.Formatting;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
    /// <summary>
    /// Formats the protection profit in the deposit asset with a sign prefix, or gives an empty
    /// string while any input is missing.
    /// </summary>
    public class ProtectionProfitFormattedWithPrefixValueSource : ValueSourcePerDependency<string>, IProtectionProfitFormattedWithPrefixValueSource,
                                                                  IUpdatedEventListener
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IValueSourcePerDependency<decimal?> _protectionProfitValueSource;

        public void OnUpdated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            // Checked first because the deposit asset's name and digits are needed for formatting.
            if (!_depositAssetProvider.IsReady)
                return string.Empty;

            decimal? value = _protectionProfitValueSource.Value;
            if (value == null)
                return string.Empty;

            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(value.Value, _depositAssetProvider.DepositAsset.DisplayName,
                                                                      _depositAssetProvider.DepositAsset.Info.Digits);
        }
    }
}
