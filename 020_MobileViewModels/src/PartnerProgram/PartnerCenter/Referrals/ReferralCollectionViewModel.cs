/*
 * Backs the referrals tab: a UI-thread list of referral rows built from the introduced traders
 * repository, a loading status for that repository, and two totals summed over the same repository
 * items. The totals are calculated fields, re-evaluated whenever the item collection raises
 * Changed. Dispose tears down the loading status, the Changed subscription and the row collection.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Partner;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    [Export(InstanceKind.PerDependency, typeof(IReferralCollectionViewModel))]
    public sealed class ReferralCollectionViewModel : TabOrScreenViewModel, IReferralCollectionViewModel
    {
        /// <summary>
        /// A single source for both the row collection and the totals, so the rows and the sums
        /// read the same items.
        /// </summary>
        private readonly IRepositoryItems<IntroducedTrader> _referrals;
        private readonly UIThreadCollection<IReferralViewModel> _referralUIThreadCollection;
        private readonly ICalculatedField<decimal> _totalGroupMonthlyVolumeInUsd;
        private readonly ICalculatedField<decimal> _totalMonthlyVolumeInUsd;
        
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
            new List<IToolbarItemViewModel>();
        
        public ReferralCollectionViewModel(IIntroducedTradersRepository introducedTradersRepository,
                                           IFactory<ILoadingStatusProvider, ILoadingStatusViewModel>
                                               loadingStatusViewModelFactory,
                                           IViewModelCollectionFactory viewModelCollectionFactory,
                                           IFactory<IntroducedTrader, IReferralViewModel> viewModelFactory)
        {
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(introducedTradersRepository);
            _referrals = introducedTradersRepository.Items;
            _referrals.Changed += OnReferralCollectionChanged;
            // Built with Create, not the WithoutViewModelDispose variant that the deal history
            // list uses.
            _referralUIThreadCollection = viewModelCollectionFactory.Create<IntroducedTrader, IReferralViewModel>
                                                                     (_referrals, viewModelFactory.Create)
                                                                    .AsUIThreadCollection();

            // Sums MonthlyVolumeInUsd over all referrals; for example, traders with 100 and 250
            // give 350, and an empty collection gives 0.
            _totalMonthlyVolumeInUsd = CalculatedFields.CreateCalculatedField(this,
                                                                              nameof(TotalMonthlyVolumeInUsd),
                                                                              () => _referrals.Sum(introducedTrader =>
                                                                                          introducedTrader.MonthlyVolumeInUsd));
            // Same pattern over GroupMonthlyVolumeInUsd, refreshed by the same handler.
            _totalGroupMonthlyVolumeInUsd = CalculatedFields.CreateCalculatedField(this,
                                                                                   nameof(TotalGroupMonthlyVolumeInUsd),
                                                                                   () => _referrals.Sum(introducedTrader =>
                                                                                                introducedTrader.GroupMonthlyVolumeInUsd));
        }

        public decimal TotalMonthlyVolumeInUsd => _totalMonthlyVolumeInUsd.Value;

        public decimal TotalGroupMonthlyVolumeInUsd => _totalGroupMonthlyVolumeInUsd.Value;

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }
   
        public IEnumerable<IReferralViewModel> Referrals => _referralUIThreadCollection;

        public string AnalyticScreenId => nameof(ReferralCollectionViewModel);

        public string Title => MobileStrings.Referrals;
        public string TabInfoMessage => null;

        public new void Dispose()
        {
            LoadingStatusViewModel.Dispose();
            // Detaching stops Changed from refreshing the totals of a disposed view model.
            _referrals.Changed -= OnReferralCollectionChanged;
            _referralUIThreadCollection.Dispose();
        }

        private void OnReferralCollectionChanged()
        {
            // Both totals are refreshed on every change, since a change may affect either sum; the
            // collection factory keeps the rows in step, not this handler.
            _totalMonthlyVolumeInUsd.Refresh();
            _totalGroupMonthlyVolumeInUsd.Refresh();
        }
    }
}
