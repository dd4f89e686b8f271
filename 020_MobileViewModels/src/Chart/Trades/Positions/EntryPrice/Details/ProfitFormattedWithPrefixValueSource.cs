/*
 * Formats a position's net profit with a sign prefix, using the deposit asset's display name and
 * digits, and invalidates on each recalculation of the position.
 */
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    public partial class ProfitFormattedWithPrefixValueSource : ValueSourcePerDependency<string>
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IPosition _position;

        private void OnPositionRecalculated(IPosition position)
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            // An empty string stands for "not available." It is returned while the deposit asset
            // is not ready, because its name and digits are needed, and also when the net profit
            // is null.
            if (!_depositAssetProvider.IsReady)
                return string.Empty;

            var normalProfit = _position.Profits.NetProfit;
            if (normalProfit == null)
                return string.Empty;

            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(normalProfit.Value,
                _depositAssetProvider.DepositAsset.DisplayName, _depositAssetProvider.DepositAsset.Info.Digits);
        }
    }
}
