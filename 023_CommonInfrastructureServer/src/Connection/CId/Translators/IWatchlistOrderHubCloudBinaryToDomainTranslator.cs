using Common.Domain.CId.Watchlist;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Builds the watchlist order from its stored hub cloud form.
    /// </summary>
    public interface IWatchlistOrderHubCloudBinaryToDomainTranslator : IHubCloudBinaryToDomainTranslator<HubCloudWatchlistOrder>
    {
    }
}
