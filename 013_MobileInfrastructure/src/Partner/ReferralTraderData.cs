/*
 * Immutable trader id and plant id pair, built by IBParametersStorage from its memento.
 */
namespace Mobile.Infrastructure.Partner
{
    public class ReferralTraderData : IReferralTraderData
    {
        public ReferralTraderData(long traderId, string plantId)
        {
            TraderId = traderId;
            PlantId = plantId;
        }

        public long TraderId { get; }
        public string PlantId { get; }
    }
}
