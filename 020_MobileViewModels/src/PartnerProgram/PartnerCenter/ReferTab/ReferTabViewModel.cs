/*
 * Assembles the refer tab from four child view models: share link, rank collection, group volume
 * and become-partner. Each child is built once through its factory in the constructor and exposed
 * read-only for binding. Construction also logs a share-opened analytics event, so every new
 * instance counts as one opening. Dispose disposes all four children, and the toolbar list stays
 * empty.
 */
using System.Collections.Generic;
using Common.Domain.Analytic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.PerDependency, typeof(IReferTabViewModel), typeof(ReferTabViewModel))]
    public class ReferTabViewModel : TabOrScreenViewModel, IReferTabViewModel
    {
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
            new List<IToolbarItemViewModel>();

        public ReferTabViewModel(IFactory<IReferralShareLinkViewModel> shareLinkViewModelFactory,
                                 IFactory<IReferralRankCollectionViewModel> referralRankCollectionViewModelFactory,
                                 IFactory<IGroupVolumeViewModel> groupVolumeViewModelFactory,
                                 IFactory<IBecomePartnerViewModel> becomeIntroductionBrokerViewModelFactory,
                                 IAnalyticService analyticService)
        {
            ReferralShareLinkViewModel = shareLinkViewModelFactory.Create();
            RankCollectionViewModel = referralRankCollectionViewModelFactory.Create();
            GroupVolumeViewModel = groupVolumeViewModelFactory.Create();
            BecomePartnerViewModel = becomeIntroductionBrokerViewModelFactory.Create();

            // Tracked in the constructor rather than on activation, so the event is tied to
            // instance creation; with per-dependency export, each resolution creates a new
            // instance and logs a new event.
            analyticService.Track(new ShareOpenedAnalyticEvent());
        }

        public string AnalyticScreenId => nameof(ReferTabViewModel);

        public string Title => MobileStrings.PartnerCenter;
        public string TabInfoMessage => null;

        /// <summary>
        /// The tab created these children through its factories and disposes each of them here.
        /// </summary>
        public new void Dispose()
        {
            BecomePartnerViewModel.Dispose();
            ReferralShareLinkViewModel.Dispose();
            RankCollectionViewModel.Dispose();
            GroupVolumeViewModel.Dispose();
        }

        public IBecomePartnerViewModel BecomePartnerViewModel { get; }

        public IReferralShareLinkViewModel ReferralShareLinkViewModel { get; }

        public IReferralRankCollectionViewModel RankCollectionViewModel { get; }

        public IGroupVolumeViewModel GroupVolumeViewModel { get; }
    }
}
