/*
 * Builds hub cloud requests for one domain type: get all, search by filters, and create or update
 * from a domain object. Remove takes only the HubCloudObject base.
 */
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator;

public interface IHubCloudRequestCreator<in TDomainObject>
{
    ProtoHubCloudGetAllReq GetAll();
    ProtoHubCloudSearchReq Search(IEnumerable<ProtoHubCloudFilter> filter);
    ProtoHubCloudCreateReq Create(TDomainObject domainObject);
    ProtoHubCloudUpdateReq Update(TDomainObject domainObject);
    ProtoHubCloudRemoveReq Remove(HubCloudObject domainObject);
}
