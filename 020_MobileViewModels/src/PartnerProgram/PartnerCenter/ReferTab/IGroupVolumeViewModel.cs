/*
 * Holds referral volume view models in a UI-thread collection; it is disposable and raises
 * property-change notifications.
 */
using System;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IGroupVolumeViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        UIThreadCollection<IReferralVolumeViewModel> Items { get; }
    }
}
