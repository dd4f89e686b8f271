/*
 * Supplies request creators for watchlist orders as a single exported instance. Each Create call
 * returns a new HubCloudRequestCreator fixed to the WatchlistOrder object type and sharing the
 * injected watchlist order translator.
 */
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator
{
    [Export(InstanceKind.Single, typeof(IHubCloudRequestCreatorFactory<HubCloudWatchlistOrder>))]
    public class HubCloudWatchlistOrderRequestCreatorFactory : IHubCloudRequestCreatorFactory<HubCloudWatchlistOrder>
    {
        private readonly IHubCloudDomainToProtoTranslator<HubCloudWatchlistOrder> _translator;

        public HubCloudWatchlistOrderRequestCreatorFactory(IHubCloudDomainToProtoTranslator<HubCloudWatchlistOrder> translator)
        {
            _translator = translator;
        }

        public IHubCloudRequestCreator<HubCloudWatchlistOrder> Create()
        {
            // The new creator holds no state beyond the type and the shared translator.
            return new HubCloudRequestCreator<HubCloudWatchlistOrder>(ProtoHubCloudObjectType.WatchlistOrder, _translator);
        }
    }
}
