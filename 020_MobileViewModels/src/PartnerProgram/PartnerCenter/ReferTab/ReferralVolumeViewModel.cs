/*
 * Immutable pairing of a title and a volume for display, set once in the constructor, with no
 * calculated fields or event subscriptions.
 */
using Common.Domain.Partner;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.PerDependency, typeof(IReferralVolumeViewModel))]
    public class ReferralVolumeViewModel : ViewModel, IReferralVolumeViewModel
    {
        public ReferralVolumeViewModel(string title, decimal volume)
        {
            Title = title;
            Volume = volume;
        }

        public string Title { get; }

        public decimal Volume { get; }
    }
}
