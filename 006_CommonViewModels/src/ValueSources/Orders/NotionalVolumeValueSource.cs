/*
 * Converts a stake from the deposit asset into the symbol's quote asset through a deferred
 * exchanger, then divides it by the symbol's pip size. The result is the notional volume that the
 * profit sources build on. The value is recalculated whenever the exchanger reports a change, and
 * it is null while the exchanger cannot exchange yet.
 */
using Common.Domain.Account;
using Common.Domain.Exchangers;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources.Orders
{
    public class NotionalVolumeValueSource : ValueSourcePerDependency<decimal?>, IDeferExchangerChangedListener
    {
        private readonly decimal _stake;
        private readonly ISymbol _symbol;
        private readonly IDeferExchanger _deferExchanger;

        public NotionalVolumeValueSource(decimal stake, ISymbol symbol,
            IDepositDeferExchangerFactory depositDeferExchangerFactory)
            : base(ThreadKind.UI)
        {
            _stake = stake;
            _symbol = symbol;
            _deferExchanger = depositDeferExchangerFactory.CreateExchanger(symbol.QuoteAsset, ExchangeDirection.FromDepositAssetTo);
            _deferExchanger.ChangedEvent.AddListener(this, true);
        }

        protected override decimal? CalculateValue()
        {
            return !_deferExchanger.CanExchange
                ? (decimal?) null
                : _deferExchanger.Exchange(_stake)/ _symbol.DigitsInfo.PipSize;
        }

        public override void Dispose()
        {
            _deferExchanger.Dispose();
            _deferExchanger.ChangedEvent.RemoveListener(this);

            base.Dispose();
        }

        void IDeferExchangerChangedListener.OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            Invalidate();
        }
    }
}
