/*
 * Exposes a disposable tab that lists referral view models, alongside a view model for the loading
 * status.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    public interface IReferralCollectionViewModel : IDisposable, ITabViewModel
    {
        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        IEnumerable<IReferralViewModel> Referrals { get; }
    }
}
