/*
 * Asks the partner repository to fetch partner data once three conditions all hold: the server
 * connection is ready, the trading-account repository is ready, and the account is flagged as a
 * partner. Any of these may only become true later, so the same check runs once at construction
 * and again on every ready or account-update event. Dispose removes all three subscriptions.
 */
using Common.Domain.Equality;
using Common.Domain.Repositories;
using Core.Container.Attributes;

using ITradingAccountInfoRepository = Common.Domain.Account.ITradingAccountInfoRepository;
using IServerCommunicator = Common.Domain.Connection.IServerCommunicator;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    [Export(InstanceKind.PerDependency, typeof(IPartnerRepositoryRefreshService))]
    public class PartnerRepositoryRefreshService : IPartnerRepositoryRefreshService
    {
        private readonly IPartnerRepository _partnerRepository;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public PartnerRepositoryRefreshService(IPartnerRepository partnerRepository,
            IServerCommunicator serverCommunicator, ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _partnerRepository = partnerRepository;
            _serverCommunicator = serverCommunicator;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;

            // Subscribing to all three sources means whichever condition becomes true last
            // triggers the request; while all hold, each later account update requests the partner
            // again.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += TryToRequestPartner;
            _serverCommunicator.Ready += TryToRequestPartner;
            _tradingAccountInfoRepository.Ready += TryToRequestPartner;

            // Covers the case where everything is already ready before any of the events fires.
            TryToRequestPartner();
        }

        private void TryToRequestPartner()
        {
            // The && short-circuits, so IsPartner is read only after both readiness checks pass.
            if (_serverCommunicator.IsReady && _tradingAccountInfoRepository.IsReady &&
                _tradingAccountInfoRepository.TradingAccountInfo.IsPartner)
            {
                _partnerRepository.RequestPartner();
            }
        }

        public void Dispose()
        {
            _serverCommunicator.Ready -= TryToRequestPartner;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= TryToRequestPartner;
            _tradingAccountInfoRepository.Ready -= TryToRequestPartner;
        }
    }
}
