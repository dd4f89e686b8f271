/*
 * Computes the net profit an open position would have if it closed at its protection price, in the
 * deposit currency. The price source's Invalidated event and the deposit provider's readiness
 * changes invalidate this source. CalculateValue needs a ready deposit asset and a non-null price,
 * and returns null otherwise. The profit service does the actual calculation from the position,
 * the price and the deposit asset's digits.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Mobile.Domain.Protection;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class PositionProfitValueSource : ValueSourcePerDependency<decimal?>, IProtectionProfitValueSource,
                                             IDeferExchangerChangedListener, IIsReadyChangedListener
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IPosition _position;
        private readonly IPositionProtection _positionProtection;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;

        public PositionProfitValueSource(IPositionProtection positionProtection, IProfitCalculationService profitCalculationService,
                                         IProtectionPriceValueSource protectionPriceValueSource,
                                         IDepositAssetProvider depositAssetProvider) : base(ThreadKind.Main)
        {
            _positionProtection = positionProtection;
            // The position is read from the protection once, at construction.
            _position = positionProtection.Position;
            _profitCalculationService = profitCalculationService;
            _protectionPriceValueSource = protectionPriceValueSource;
            _depositAssetProvider = depositAssetProvider;

            _protectionPriceValueSource.Invalidated += ProtectionPriceValueSourceOnInvalidated;
            _depositAssetProvider.IsReadyChangedEvent.AddListener(this);
        }

        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            Invalidate();
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            Invalidate();
        }

        private void ProtectionPriceValueSourceOnInvalidated()
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            // Without a deposit asset there are no digits for the result, so null is returned.
            if (!TryGetDepositAsset(out IAsset depositAsset))
                return null;

            // A null price means no protection level to measure against, so the profit service is
            // never called without a price.
            if (_protectionPriceValueSource.Value == null)
                return null;

            // The nullable double is cast to decimal for the service. Of the profits the service
            // returns, only NetProfit is passed on.
            return _profitCalculationService.CalculateProfits(_positionProtection.Position, (decimal) _protectionPriceValueSource.Value.Value,
                                                              depositAsset.Info.Digits).NetProfit;
        }

        private bool TryGetDepositAsset(out IAsset depositAsset)
        {
            depositAsset = null;
            if (_depositAssetProvider.IsNotReady())
                return false;

            depositAsset = _depositAssetProvider.DepositAsset;
            return true;
        }

        /// <summary>
        /// The price source was passed in, so it is only unsubscribed here, not disposed. The same
        /// applies to the deposit provider listener.
        /// </summary>
        public override void Dispose()
        {
            _protectionPriceValueSource.Invalidated -= ProtectionPriceValueSourceOnInvalidated;
            _depositAssetProvider.IsReadyChangedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
