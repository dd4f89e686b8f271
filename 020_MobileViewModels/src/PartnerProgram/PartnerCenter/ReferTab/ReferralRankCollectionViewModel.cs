/*
 * Lists every rank of the current partner as trader-rank view models and flags the one that is the
 * partner's current rank. The inner collection is filled at construction and cleared and refilled
 * on each repository update. The view reads it through a UI-thread wrapper.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Partner;
using Common.Domain.Repositories;
using Mobile.ViewModels.Collections;
using Core.Framework.Extension.Extensions;
using System.Collections.ObjectModel;
using static Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.PerDependency, typeof(IReferralRankCollectionViewModel))]
    public class ReferralRankCollectionViewModel : IReferralRankCollectionViewModel
    {
        private readonly IPartnerRepository _partnerRepository;
        private readonly IFactory<ITraderRank, bool, ITraderRankViewModel> _viewModelFactory;
        private readonly ObservableCollection<ITraderRankViewModel> _internalItemsCollection = new ObservableCollection<ITraderRankViewModel>();

        public ReferralRankCollectionViewModel(IPartnerRepository partnerRepository,
                                               IFactory<ITraderRank, bool, ITraderRankViewModel> viewModelFactory)
        {
            _partnerRepository = partnerRepository;
            _viewModelFactory = viewModelFactory;

            _partnerRepository.Updated += PartnerRepositoryOnUpdated;
            FillItems();

            Items = _internalItemsCollection.AsUIThreadCollection();
        }

        public UIThreadCollection<ITraderRankViewModel> Items { get; }

        private void PartnerRepositoryOnUpdated()
        {
            // The whole list is rebuilt, so a changed current rank or rank set is reflected
            // without tracking individual items.
            _internalItemsCollection.Clear();
            FillItems();
        }

        private void FillItems()
        {
            var partner = _partnerRepository.Partner;
            // With no partner loaded, the list stays empty until a later Updated finds Partner
            // set. Ranks are matched by Id, so ranks with Ids 1, 2 and 3 and a current rank Id of
            // 2 give the flags false, true and false.
            partner?.AllRanks.ForEach(rank =>
            {
                var rankVm = _viewModelFactory.Create(rank, rank.Id == partner.CurrentRank.Id);
                _internalItemsCollection.Add(rankVm);
            });
        }

        /// <summary>
        /// Stops listening to repository updates before the wrapper is disposed.
        /// </summary>
        public void Dispose()
        {
            _partnerRepository.Updated -= PartnerRepositoryOnUpdated;
            Items.Dispose();
        }
    }
}
