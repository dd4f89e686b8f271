/*
 * Read-only pair of a plant id and a trader id for a referral.
 */
namespace Mobile.Infrastructure.Partner
{
    public interface IReferralTraderData
    {
        string PlantId { get; }

        long TraderId { get; }
    }
}
