using Common.Infrastructure.Server.Repositories.Caching;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    /// <summary>
    /// Makes the file cache of closing deals for one account.
    /// </summary>
    public interface ILightDealCacheServiceFactory
    {
        IFileCacheService<ProtoLightClosingDeal> Create(string cacheDirectory);
    }
}
