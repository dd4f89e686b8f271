/*
 * Shows four volume rows for the refer tab, all read from the partner group calculation service:
 * the client's own volume, direct referral volume, second-level referral volume and the group
 * total. The rows are added in that fixed order to an inner observable collection. That collection
 * is wrapped as a UI-thread collection for binding. On every Updated event the whole list is
 * cleared and rebuilt rather than patched in place.
 */
using Common.Domain.Partner;
using Common.ViewModels.PartnerCenter;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using System.Collections.ObjectModel;
using static Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

    [Export(InstanceKind.PerDependency, typeof(IGroupVolumeViewModel))]
    public class GroupVolumeViewModel : ViewModel, IGroupVolumeViewModel
    {   
        public UIThreadCollection<IReferralVolumeViewModel> Items { get; }

        /// <summary>
        /// The backing list that is actually mutated; the view reads it only through Items, the
        /// UI-thread wrapper around it.
        /// </summary>
        private readonly ObservableCollection<IReferralVolumeViewModel> _itemsInnerCollection = new ObservableCollection<IReferralVolumeViewModel>();
        private readonly IPartnerGroupCalculationService _partnerGroupCalculationService;
        private readonly IFactory<string, decimal, IReferralVolumeViewModel> _referralViewModelFactory;

        public GroupVolumeViewModel(IPartnerGroupCalculationService partnerGroupCalculationService,
                                    IFactory<string, decimal, IReferralVolumeViewModel> referralViewModelFactory)
        {
            _partnerGroupCalculationService = partnerGroupCalculationService;
            _referralViewModelFactory = referralViewModelFactory;

            _partnerGroupCalculationService.Updated += VolumeUpdated;
            AddVolumesToItems();

            // Items is assigned only after the first four rows exist, so the wrapper starts out
            // holding them.
            Items = _itemsInnerCollection.AsUIThreadCollection();
        }

        private void AddVolumesToItems()
        {
            // Each row pairs a localized label with a decimal volume; the factory receives them in
            // that order.
            _itemsInnerCollection.Add(_referralViewModelFactory.Create(LocalizedStrings.ReferTab_Your, _partnerGroupCalculationService.ClientVolume));
            _itemsInnerCollection.Add(_referralViewModelFactory.Create(LocalizedStrings.ReferTab_DirectReferrals, _partnerGroupCalculationService.PartnerVolume));
            _itemsInnerCollection.Add(_referralViewModelFactory.Create(LocalizedStrings.ReferTab_SecondLevelReferrals, _partnerGroupCalculationService.SubPartnerVolume));
            _itemsInnerCollection.Add(_referralViewModelFactory.Create(LocalizedStrings.Total, _partnerGroupCalculationService.TotalGroupVolume));
        }

        private void VolumeUpdated()
        {
            // Clearing before re-adding keeps the count at four: after any number of updates the
            // collection holds exactly four fresh rows, never eight.
            _itemsInnerCollection.Clear();

            AddVolumesToItems();
        }

        /// <summary>
        /// Unsubscribes first so no rebuild runs against the collection while its wrapper is being
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _partnerGroupCalculationService.Updated -= VolumeUpdated;
            Items.Dispose();
        }
    }
}
