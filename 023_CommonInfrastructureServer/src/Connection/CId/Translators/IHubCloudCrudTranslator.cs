using Core.Connection.Protobuf.CId.Messages;
using Common.Infrastructure.Server.Translators;
using Common.Domain.CId.Watchlist;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Reads the new object version from hub cloud create and update responses.
    /// </summary>
    public interface IHubCloudCrudTranslator : ITranslator<ProtoHubCloudCreateRes, HubCloudObjectVersion>, ITranslator<ProtoHubCloudUpdateRes, HubCloudObjectVersion>
    {
    }
}
