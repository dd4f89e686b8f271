/*
 * Declares the builders of hub cloud requests: list all, filtered search, create, update and
 * remove, each returning the matching protobuf message.
 */
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Core.Connection.Protobuf.CId.Messages;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator
{
    /// <summary>
    /// The in modifier lets a creator for a base object type be used where one for a derived type
    /// is expected.
    /// </summary>
    public interface IHubCloudRequestCreator<in TDomainObject> where TDomainObject : HubCloudObject
    {
        ProtoHubCloudGetAllReq GetAll();
        ProtoHubCloudSearchReq Search([NotNull] IEnumerable<ProtoHubCloudFilter> filter);
        ProtoHubCloudCreateReq Create([NotNull] TDomainObject domainObject);
        ProtoHubCloudUpdateReq Update([NotNull] TDomainObject domainObject);
        ProtoHubCloudRemoveReq Remove([NotNull] HubCloudObject domainObject);
    }
}
