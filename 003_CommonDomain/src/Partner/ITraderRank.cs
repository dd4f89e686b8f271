/*
 * Trader rank with a settable name, percentages and volume; IBPercentage is read-only, and Updated
 * comes from INotifyUpdated.
 */
using Common.Domain.Equality;

namespace Common.Domain.Partner
{
    public interface ITraderRank : INotifyUpdated
    {
        int Id { get; }

        string Name { get; set; }

        int ParentPartnerPercentage { get; set; }

        int BrokerPercentage { get; set; }

        int IBPercentage { get; }

        decimal Volume { get; set; }
    }
}
