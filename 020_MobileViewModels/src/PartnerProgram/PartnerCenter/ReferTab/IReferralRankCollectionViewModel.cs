/*
 * Exposes the referral ranks as a disposable UI-thread collection of trader rank view models.
 */
using System;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferralRankCollectionViewModel : IDisposable
    {
        UIThreadCollection<ITraderRankViewModel> Items { get; }
    }
}
