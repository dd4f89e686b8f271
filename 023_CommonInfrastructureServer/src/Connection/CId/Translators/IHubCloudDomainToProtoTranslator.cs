/*
 * Turns a hub cloud domain object into its proto message, returned as object for the request
 * creator to serialize.
 */
using Common.Domain.CId.Watchlist;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithInheritors | ImplicitUseTargetFlags.WithMembers)]
    public interface IHubCloudDomainToProtoTranslator<in TDomain> where TDomain: HubCloudObject
    {
        object ToProto (TDomain domain);
    }
}
