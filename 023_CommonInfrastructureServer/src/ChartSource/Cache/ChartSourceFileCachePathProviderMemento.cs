/*
 * Holds the trading account values last copied by the path provider, so cache folders can still be
 * resolved before account info is ready.
 */
using Common.Domain.Persistence;

namespace Common.Infrastructure.Server.ChartSource.Cache
{
    public class ChartSourceFileCachePathProviderMemento :
        IRootMemento,
        IStorableMemento
    {
        public long? GroupId { get; set; }

        public long? PriceStreamId { get; set; }

        public string EnvironmentName { get; set; }
    }
}
