/*
 * Requests the introduced-traders items as soon as the repository is ready. The constructor
 * subscribes to IsReadyChanged and makes one attempt right away, and each readiness change makes
 * another attempt. Dispose removes the subscription.
 */
using Common.Domain.Partner;
using Core.Container;
using Core.Container.Attributes;
using System;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    [Export(InstanceKind.PerDependency, typeof(IIntroducedTradersRefreshService))]
    public class IntroducedTradersRefreshService : IIntroducedTradersRefreshService, IDisposable
    {
        private readonly IIntroducedTradersRepository _repository;

        public IntroducedTradersRefreshService(IIntroducedTradersRepository repository)
        {
            _repository = repository;
            _repository.IsReadyChanged += IntroducedBrokerOnIsReadyChanged;

            TryRequestItems();
        }

        private void IntroducedBrokerOnIsReadyChanged()
        {
            TryRequestItems();
        }

        /// <summary>
        /// Items are requested only while IsReady is true, so a change to not-ready does nothing.
        /// </summary>
        private void TryRequestItems()
        {
            if (_repository.IsReady)
            {
                _repository.RequestItems();
            }
        }

        public void Dispose()
        {
            _repository.IsReadyChanged -= IntroducedBrokerOnIsReadyChanged;
        }
    }
}
