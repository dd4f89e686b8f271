/*
 * Configures the shared item-source base for closing light deals. The constructor builds a
 * split-range requester from the deals strategy and a file cache rooted at the light-deals folder.
 * It passes both to the base, together with the time service, translator and background executor.
 * The only behaviour this class adds is the start date of the first server request, which it takes
 * from the injected provider.
 */
using Common.Domain.Repositories.Deals;
using Common.Domain.Time;
using Common.Infrastructure.Server.Repositories.Deals.Caching;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Tasks;
using Common.Domain.Application;
using Common.Domain.Deals;
using Common.Infrastructure.Server.SplitRangeRequester;

namespace Common.Infrastructure.Server.Repositories.Deals
{
    /// <summary>
    /// Single source (created in the main container) that feeds closing light deals from the server, cached on disk in the
    /// light-deals cache folder.
    /// </summary>
    [Export(InstanceKind.Single, typeof (IFrontendItemSource<IFrontendClosingLightDeal>))]
    public class LightDealSource :
        FrontendItemSourceBase<IFrontendClosingLightDeal, ProtoLightClosingDeal, ProtoLightDealListReq,
            ProtoLightDealListRes>
    {
        private readonly IDealRequestStartTimeProvider _dealRequestStartTimeProvider;

        /// <summary>
        /// Every collaborator except the start-time provider is consumed by the base call. The
        /// requester and cache factories are each invoked here, once per source instance.
        /// </summary>
        public LightDealSource(
            IDealsSplitRangeStrategy dealsSplitRangeStrategy,
            IFactory<IDealsSplitRangeStrategy, ISplitRangeRequester<ProtoLightClosingDeal, ProtoLightDealListReq, ProtoLightDealListRes>> requestorFactory,
            IObsoleteTimeService timeService,
            ILightDealCacheServiceFactory fileCacheServiceFactory,
            IDealsCacheFolderPathService dealsCacheFolderPathService,
            IAsyncMultiTranslator<ProtoLightClosingDeal, IFrontendClosingLightDeal> translator,
            IBackgroundTaskExecutor backgroundTaskExecutor,
            IDealRequestStartTimeProvider dealRequestStartTimeProvider)
            :
                base(
                    requestorFactory.Create(dealsSplitRangeStrategy),
                    timeService,
                    fileCacheServiceFactory.Create(dealsCacheFolderPathService.GetLightDealsCacheFolder()),
                    translator,
                    backgroundTaskExecutor)
        {
            _dealRequestStartTimeProvider = dealRequestStartTimeProvider;
        }

        protected override System.DateTime GetStartDateForInitialRequest()
        {
            // The provider is asked on each call rather than cached in the constructor, so its
            // current value is used whenever the base requests it.
            return _dealRequestStartTimeProvider.GetDealRequestStartTime();
        }
    }
}
