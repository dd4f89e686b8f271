using Common.Domain.Assets.DepositAsset;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Formatting;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    public partial class ProfitFormattedWithPrefixValueSource
    {
        public ProfitFormattedWithPrefixValueSource(IPosition position, IDepositAssetProvider depositAssetProvider,
            IMoneyFormatter moneyFormatter) : base(ThreadKind.Main)
        {
            _position = position;
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;

            // The net profit changes with every recalculation of the position, and the text needs
            // the deposit asset once it becomes ready.
            _position.Recalculated += OnPositionRecalculated;
            _depositAssetProvider.IsReadyChanged += Invalidate;
        }

        public override void Dispose()
        {
            _position.Recalculated -= OnPositionRecalculated;
            _depositAssetProvider.IsReadyChanged -= Invalidate;
            base.Dispose();
        }
    }
}
