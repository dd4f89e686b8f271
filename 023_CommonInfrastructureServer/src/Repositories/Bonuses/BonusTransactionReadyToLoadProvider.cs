/*
 * Gates the loading of bonus transactions on account data: the wrapper gets a readiness dependency
 * that is met once an update of the trading account info carries a broker or a partner bonus
 * value.
 */
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Bonuses;
using Common.Domain.Extensions;

namespace Common.Infrastructure.Server.Repositories.Bonuses
{
    public class BonusTransactionReadyToLoadProvider : ReadyStatusWrapper, IDomainObjectsReadyToLoadProvider<IBonusTransaction>
    {
        private readonly IDisposableReadyStatusProviderExtended _hasBonusReadyStatusProvider;

        public BonusTransactionReadyToLoadProvider(ISystemReadyMonitor systemReadyMonitor,
            ITradingAccountInfoRepository tradingAccountInfoRepository) : base(systemReadyMonitor)
        {
            _hasBonusReadyStatusProvider = tradingAccountInfoRepository.TradingAccountInfo
                .CreateReadyStatusProviderFromUpdatedEvent(info => info.BonusFromBroker.HasValue || info.BonusFromPartner.HasValue);
            AddReadyDependency(_hasBonusReadyStatusProvider);
        }

        public override void Dispose()
        {
            // The dependency provider is created by this class, so it is released here before the
            // base wrapper is disposed.
            _hasBonusReadyStatusProvider.Dispose();
            base.Dispose();
        }
    }
}
