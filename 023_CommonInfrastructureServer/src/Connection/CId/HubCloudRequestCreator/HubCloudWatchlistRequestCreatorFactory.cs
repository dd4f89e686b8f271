/*
 * Supplies request creators for watchlists as a single exported instance, each Create call
 * returning a new HubCloudRequestCreator tagged with the Watchlist object type and using the
 * injected watchlist translator to build request payloads.
 */
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator
{
    [Export(InstanceKind.Single, typeof(IHubCloudRequestCreatorFactory<HubCloudWatchlist>))]
    public class HubCloudWatchlistRequestCreatorFactory : IHubCloudRequestCreatorFactory<HubCloudWatchlist>
    {
        private readonly IHubCloudDomainToProtoTranslator<HubCloudWatchlist> _translator;

        public HubCloudWatchlistRequestCreatorFactory(IHubCloudDomainToProtoTranslator<HubCloudWatchlist> translator)
        {
            _translator = translator;
        }

        public IHubCloudRequestCreator<HubCloudWatchlist> Create()
        {
            return new HubCloudRequestCreator<HubCloudWatchlist>(ProtoHubCloudObjectType.Watchlist, _translator);
        }
    }
}
