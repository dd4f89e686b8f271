/*
 * Computes a partner's group volume from two repositories. The partner's own monthly volume is
 * cached in PartnerVolume on each partner update or change to the introduced traders list. Client
 * and sub-partner volumes are summed afresh on every read. Updated is raised after each refresh so
 * listeners can re-read all totals.
 */
namespace Common.ViewModels.PartnerCenter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Domain.Partner;
    using Common.Domain.Repositories;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;

    [Export(InstanceKind.Single, typeof(IPartnerGroupCalculationService))]
    public class PartnerGroupCalculationService : IPartnerGroupCalculationService
    {
        private readonly IIntroducedTradersRepository _introducedTradersRepository;
        private readonly IPartnerRepository _partnerRepository;

        public PartnerGroupCalculationService(IIntroducedTradersRepository introducedTradersRepository, IPartnerRepository partnerRepository)
        {
            _introducedTradersRepository = introducedTradersRepository;
            _partnerRepository = partnerRepository;

            _partnerRepository.Updated += UpdateValues;
            _introducedTradersRepository.Items.Changed += UpdateValues;

            // Runs once at construction, so PartnerVolume is filled at once if the partner
            // repository is already ready.
            UpdateValues();
        }

        private void UpdateValues()
        {
            // While the repository is not ready, the previous value stays (0 before the first
            // ready update), yet Updated is still raised below.
            if (_partnerRepository.IsReady)
            {
                PartnerVolume = _partnerRepository.Partner.CurrentMonthVolumeInUsd;
            }

            Updated.Raise();
        }

        public decimal PartnerVolume { get; private set; }

        private IEnumerable<IntroducedTrader> GetClients()
        {
            return _introducedTradersRepository.Items.Where(t => t.IsPartner == false);
        }

        private IEnumerable<IntroducedTrader> GetSubPartners()
        {
            return _introducedTradersRepository.Items.Where(t => t.IsPartner);
        }

        public decimal ClientVolume
        {
            get
            {
                return GetClients().Sum(t => t.MonthlyVolumeInUsd);
            }
        }

        public decimal SubPartnerVolume
        {
            get
            {
                // A sub-partner counts its own volume plus its group's. For example, 1000 own and
                // 4000 group contributes 5000.
                return GetSubPartners().Sum(t => t.MonthlyVolumeInUsd + t.GroupMonthlyVolumeInUsd);
            }
        }

        public decimal TotalGroupVolume
        {
            // For example, clients 2000 + sub-partners 5000 + partner 1500 gives a total of 8500.
            get { return ClientVolume + SubPartnerVolume + PartnerVolume; }
        }

        public event Action Updated;
    }
}
