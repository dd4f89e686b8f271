/*
 * Builds light-deal file caches that migrate from the old full-deal cache. Each call to Create
 * returns a new conversion proxy whose old cache is in the deals cache folder and whose new cache
 * is in the requested directory. The factories and the converter injected here are shared by every
 * proxy this factory creates.
 */
namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    using Common.Domain.Application;
    using Common.Infrastructure.Server.Repositories.Caching;

    using Core.Container.Attributes;
    using Core.Connection.Protobuf.Server.Common;

    [Export(InstanceKind.Single, typeof(ILightDealCacheServiceFactory))]
    public class LightDealCacheServiceFactory : ILightDealCacheServiceFactory
    {
        private readonly IDealsCacheFolderPathService _dealsCacheFolderPathService;
        private readonly IFileCacheServiceFactory<ProtoDeal> _oldCacheServiceFactory;
        private readonly IFileCacheServiceFactory<ProtoLightClosingDeal> _newCacheServiceFactory;
        private readonly IBackgroundProtoObjectConverter<ProtoDeal, ProtoLightClosingDeal> _protoObjectConverter;

        public LightDealCacheServiceFactory(
            IDealsCacheFolderPathService dealsCacheFolderPathService,
            IFileCacheServiceFactory<ProtoDeal> oldCacheServiceFactory,
            IFileCacheServiceFactory<ProtoLightClosingDeal> newCacheServiceFactory,
            IBackgroundProtoObjectConverter<ProtoDeal, ProtoLightClosingDeal> protoObjectConverter)
        {
            _dealsCacheFolderPathService = dealsCacheFolderPathService;
            _oldCacheServiceFactory = oldCacheServiceFactory;
            _newCacheServiceFactory = newCacheServiceFactory;
            _protoObjectConverter = protoObjectConverter;
        }

        public IFileCacheService<ProtoLightClosingDeal> Create(string cacheDirectory)
        {
            // The old cache folder is looked up again on each call rather than once at
            // construction, and only the new cache directory comes from the caller.
            return
                new FileCacheConversionProxy<ProtoDeal, ProtoLightClosingDeal>(
                    _dealsCacheFolderPathService.GetDealsCacheFolder(),
                    cacheDirectory,
                    _oldCacheServiceFactory,
                    _newCacheServiceFactory,
                    _protoObjectConverter);
        }
    }
}
