using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Common.Infrastructure.Server.Translators;
using Common.Domain.CId.Watchlist;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Create and update responses both carry only the new version, so one class handles both
    /// translator contracts.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IHubCloudCrudTranslator), typeof(ITranslator<ProtoHubCloudCreateRes, HubCloudObjectVersion>), typeof(ITranslator<ProtoHubCloudUpdateRes, HubCloudObjectVersion>))]
    public class HubCloudCrudTranslator : IHubCloudCrudTranslator, ITranslator<ProtoHubCloudCreateRes, HubCloudObjectVersion>, ITranslator<ProtoHubCloudUpdateRes, HubCloudObjectVersion>
    {
        public HubCloudObjectVersion ToDomain(ProtoHubCloudCreateRes response)
        {
            return new HubCloudObjectVersion(response.NewVersion);
        }

        public HubCloudObjectVersion ToDomain(ProtoHubCloudUpdateRes response)
        {
            return new HubCloudObjectVersion(response.NewVersion);
        }
    }
}
