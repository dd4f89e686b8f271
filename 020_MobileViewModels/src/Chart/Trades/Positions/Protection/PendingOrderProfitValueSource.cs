/*
 * Computes the gross profit that a pending order's protection would give at its protection price,
 * in the deposit currency. The deposit asset is looked up first. On the first calculation, an
 * exchanger from the symbol's quote asset to that deposit asset is created and kept. Its exchange
 * rate goes to the profit service together with the protection's side, entry price and size and
 * the price source's value. Changes to the price source, deposit readiness and exchanger all
 * invalidate the value. Any missing input gives null instead of a number.
 */
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Mobile.Domain.Protection;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class PendingOrderProfitValueSource : ValueSourcePerDependency<decimal?>, IProtectionProfitValueSource,
                                                 IDeferExchangerChangedListener, IIsReadyChangedListener
    {
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly IProtection _protection;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly ITradingAccountInfo _trader;
        /// <summary>
        /// Null until the first calculation with a ready deposit asset. After that, it is reused
        /// for every later calculation and disposed with this source.
        /// </summary>
        private IDeferExchanger _deferExchanger;

        public PendingOrderProfitValueSource(IProtection protection, IProfitCalculationService profitCalculationService,
                                             IProtectionPriceValueSource protectionPriceValueSource,
                                             IDeferExchangerFactory deferExchangerFactory,
                                             IDepositAssetProvider depositAssetProvider, ITradingAccountInfo trader)
            : base(ThreadKind.Main)
        {
            _protection = protection;
            _profitCalculationService = profitCalculationService;
            _protectionPriceValueSource = protectionPriceValueSource;
            _deferExchangerFactory = deferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
            _trader = trader;

            _protectionPriceValueSource.Invalidated += ProtectionPriceValueSourceOnInvalidated;
            // Readiness changes invalidate the value, because CalculateValue returns null while
            // the deposit asset is not ready.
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
            if (!TryGetDepositAsset(out IAsset depositAsset))
                return null;

            // Created lazily, because the exchanger needs the deposit asset, which is only known
            // once the provider is ready.
            IDeferExchanger deferExchanger = _deferExchanger ?? CreateDeferExchanger(depositAsset);
            // There is no conversion yet from the quote asset to the deposit asset, so no profit
            // can be stated.
            if (!deferExchanger.CanExchange)
                return null;

            // The protection's own price is preferred, with the price source as the fallback. A
            // null from both, or a missing exchange rate, gives null.
            var protectionPrice = _protection.ProtectionPrice ?? (decimal?) _protectionPriceValueSource.Value;
            if (protectionPrice == null || deferExchanger.ExchangeRate == null)
                return null;

            decimal exchangeRate = deferExchanger.ExchangeRate.Value;
            // The profit itself is computed from the price source's value, so a null there gives
            // null even when the protection has its own price.
            if (_protectionPriceValueSource.Value == null)
                return null;

            // The price source's double value is cast to decimal. The deposit digits and the
            // symbol's pip position are passed along, and the service decides how the inputs
            // combine.
            return _profitCalculationService.CalculateGrossProfit(_protection.TradeSide, _protection.EntryPrice,
                                                                  _protection.Size, (decimal) _protectionPriceValueSource.Value,
                                                                  exchangeRate, depositAsset.Info.Digits,
                                                                  _protection.Symbol.DigitsInfo.PipPosition);
        }

        /// <summary>
        /// The listener is added once, when the exchanger is built; later rate changes invalidate
        /// this source.
        /// </summary>
        private IDeferExchanger CreateDeferExchanger(IAsset depositAsset)
        {
            _deferExchanger = _deferExchangerFactory.CreateExchanger(_protection.Symbol.QuoteAsset, depositAsset, _trader);
            _deferExchanger.ChangedEvent.AddListener(this);
            return _deferExchanger;
        }

        /// <summary>
        /// While the provider is not ready, the out value is set to null and false is returned, so
        /// callers stop before reading DepositAsset.
        /// </summary>
        private bool TryGetDepositAsset(out IAsset depositAsset)
        {
            depositAsset = null;
            if (_depositAssetProvider.IsNotReady())
                return false;

            depositAsset = _depositAssetProvider.DepositAsset;
            return true;
        }

        public override void Dispose()
        {
            _protectionPriceValueSource.Invalidated -= ProtectionPriceValueSourceOnInvalidated;
            _depositAssetProvider.IsReadyChangedEvent.RemoveListener(this);
            // The exchanger may never have been created, hence the null-conditional calls. The
            // listener is removed before the exchanger, which this source created, is disposed.
            _deferExchanger?.ChangedEvent.RemoveListener(this);
            _deferExchanger?.Dispose();
            base.Dispose();
        }
    }
}
