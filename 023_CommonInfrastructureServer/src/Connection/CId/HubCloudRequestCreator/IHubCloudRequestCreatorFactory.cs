/*
 * Creates request creators for domain types derived from HubCloudObject.
 */
using Common.Domain.CId.Watchlist;

namespace Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator;

public interface IHubCloudRequestCreatorFactory<in TDomainObject> where TDomainObject : HubCloudObject
{
    IHubCloudRequestCreator<TDomainObject> Create();
}
