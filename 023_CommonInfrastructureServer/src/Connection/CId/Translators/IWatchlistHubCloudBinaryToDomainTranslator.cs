using Common.Domain.CId.Watchlist;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Builds a watchlist from its stored hub cloud form.
    /// </summary>
    public interface IWatchlistHubCloudBinaryToDomainTranslator : IHubCloudBinaryToDomainTranslator<HubCloudWatchlist>
    {
    }
}
