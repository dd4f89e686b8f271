/*
 * Holds the current partner, which is fetched on demand through a newly created partner request
 * promise. It exposes an Updated event and ready state, and marks itself not ready whenever the
 * server communicator loses readiness.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Partner;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Infrastructure.Server.Connection.Actions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Repositories
{
    /// <summary>
    /// Exported as a single instance, so every consumer shares one Partner value and one ready
    /// state.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IPartnerRepository))]
    public class PartnerRepository : ReadyStatusProviderBase, IPartnerRepository
    {
        private readonly IFactory<IPartnerRequestPromise> _partnerRequestActionFactory;
        private readonly IServerCommunicator _serverCommunicator;

        public PartnerRepository(IFactory<IPartnerRequestPromise> partnerRequestActionFactory, IServerCommunicator serverCommunicator)
        {
            _partnerRequestActionFactory = partnerRequestActionFactory;
            _serverCommunicator = serverCommunicator;

            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
        }

        public event Action Updated;

        public IPartner Partner { get; private set; }

        public void RequestPartner()
        {
            ThreadAssert.IsMain();

            // Each call creates a fresh request. Partner, IsReady and Updated change only when a
            // request succeeds.
            _partnerRequestActionFactory.Create().Begin().OnSuccess(OnPartnerResponseReceived);
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            // Only losing readiness is handled here. When the communicator is ready again, IsReady
            // stays false until RequestPartner succeeds.
            if (!_serverCommunicator.IsReady)
            {
                IsReady = false;
            }
        }

        private void OnPartnerResponseReceived(PartnerResponse response)
        {
            Partner = response.Partner;
            IsReady = true;

            Updated.Raise();
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            // This is the only subscription the constructor made, so removing it stops this
            // instance from reacting to communicator state.
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
        }
    }
}
