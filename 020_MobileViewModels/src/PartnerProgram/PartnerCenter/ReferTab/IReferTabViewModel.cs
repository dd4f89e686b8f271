/*
 * Describes the refer tab as a full-screen tab view model with four child view models: becoming a
 * partner, the share link, the rank list and group volume.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferTabViewModel : ITabViewModel, IFullScreenViewModel
    {
        IBecomePartnerViewModel BecomePartnerViewModel { get; }

        IReferralShareLinkViewModel ReferralShareLinkViewModel { get; }

        IReferralRankCollectionViewModel RankCollectionViewModel { get; }

        IGroupVolumeViewModel GroupVolumeViewModel { get; }
    }
}
