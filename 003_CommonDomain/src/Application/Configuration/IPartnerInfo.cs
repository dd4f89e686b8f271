/*
 * A referral base URL and an array of redirect destinations for partners.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IPartnerInfo
    {
        string ReferalUrlBase { get; }
        RedirectDestination[] RedirectDestinations { get; }
    }
}
