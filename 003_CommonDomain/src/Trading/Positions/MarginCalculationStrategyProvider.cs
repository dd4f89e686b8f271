/*
 * Keeps one margin-per-symbol calculation strategy for the trading account, built lazily from the
 * account's total margin calculation type. Each account update drops the cached strategy and
 * raises Updated. The next read of Strategy then rebuilds it from the current type.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Trade.Calculations;
using Common.Domain.Listeners;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Positions
{
    [Export(InstanceKind.Single, typeof(IMarginCalculationStrategyProvider))]
    public class MarginCalculationStrategyProvider : IMarginCalculationStrategyProvider, IDisposable, IUpdatedEventListener
    {
        private readonly IMarginPerSymbolCalculationStrategyFactory _marginPerSymbolCalculationStrategyFactory;

        private readonly ITradingAccountInfo _trader;

        private IMarginPerSymbolCalculationStrategy _strategy;

        public IMarginPerSymbolCalculationStrategy Strategy => _strategy ?? (_strategy = _marginPerSymbolCalculationStrategyFactory.Create(_trader.TotalMarginCalculationType));

        public event Action Updated;

        public MarginCalculationStrategyProvider(ITradingAccountInfo trader, IMarginPerSymbolCalculationStrategyFactory marginPerSymbolCalculationStrategyFactory)
        {
            _trader = trader;
            _marginPerSymbolCalculationStrategyFactory = marginPerSymbolCalculationStrategyFactory;
            _trader.UpdatedEvent.AddListener(this, true);
        }

        public void OnUpdated()
        {
            // Clearing before raising Updated means any handler that reads Strategy gets one built
            // for the new type.
            _strategy = null;
            Updated.Raise();
        }

        public void Dispose()
        {
            // Detaches from the account update event that the constructor subscribed to.
            _trader.UpdatedEvent.RemoveListener(this);
        }
    }
}
