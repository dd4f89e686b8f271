/*
 * Turns a notional volume and a fixed pip count into a profit in the symbol's quote asset, using
 * the profit calculation service. It owns the notional volume source: that source's invalidations
 * are forwarded here, and it is unsubscribed and disposed together with this one. While the volume
 * is null, the profit is null too.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources.Profit
{
    public sealed class ProfitInQuoteAssetValueSource :
        ValueSourcePerDependency<decimal?>,
        IExchangeRateChangedListener
    {
        private readonly IValueSourcePerDependency<decimal?> _notionalVolumeValueSource;
        private readonly decimal _pips;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly ISymbol _symbol;

        public ProfitInQuoteAssetValueSource(
            ISymbol symbol,
            decimal pips,
            IProfitCalculationService profitCalculationService,
            IValueSourcePerDependency<decimal?> notionalVolumeValueSource)
            : base(ThreadKind.UI)
        {
            _symbol = symbol;
            _profitCalculationService = profitCalculationService;
            _pips = pips;
            _notionalVolumeValueSource = notionalVolumeValueSource;

            _notionalVolumeValueSource.Invalidated += OnNotionalVolumeValueSourceInvalidated;
        }

        public void OnExchangeRateChanged(IAssetExchanger assetExchanger)
        {
            Invalidate();
        }

        private void OnNotionalVolumeValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            decimal? notionalVolume = _notionalVolumeValueSource.Value;

            if (notionalVolume == null)
            {
                // For decimal?, default is null. This matches the null that a stake-based volume
                // source gives while its exchanger cannot convert the stake.
                return default;
            }

            // The pip count is fixed at construction, so only the volume can change between
            // recalculations.
            return _profitCalculationService.CalculateProfitInQuoteAsset(_symbol, notionalVolume.Value, _pips);
        }

        public override void Dispose()
        {
            _notionalVolumeValueSource.Invalidated -= OnNotionalVolumeValueSourceInvalidated;

            _notionalVolumeValueSource.Dispose();

            base.Dispose();
        }
    }
}
