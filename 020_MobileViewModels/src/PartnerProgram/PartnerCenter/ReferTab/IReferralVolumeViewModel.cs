/*
 * Pairs a display title with a decimal volume for one referral volume entry.
 */
namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferralVolumeViewModel
    {
        string Title { get; }

        decimal Volume { get; }
    }
}
