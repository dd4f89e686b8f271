/*
 * Builds the protobuf requests to list, search, create, update and remove hub cloud objects of one
 * object type, fixed at construction. Create and update carry the object serialized through the
 * domain-to-proto translator, while update and remove also carry the object's version.
 */
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;

namespace Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator
{
    public class HubCloudRequestCreator<TDomainObject> : IHubCloudRequestCreator<TDomainObject> where TDomainObject : HubCloudObject
    {
        private readonly ProtoHubCloudObjectType _objectType;
        private readonly IHubCloudDomainToProtoTranslator<TDomainObject> _translator;

        public HubCloudRequestCreator(ProtoHubCloudObjectType objectType, IHubCloudDomainToProtoTranslator<TDomainObject> translator)
        {
            _objectType = objectType;
            _translator = translator;
        }


        public ProtoHubCloudGetAllReq GetAll()
        {
            return new ProtoHubCloudGetAllReq {Type = _objectType};
        }

        public ProtoHubCloudSearchReq Search(IEnumerable<ProtoHubCloudFilter> filter)
        {
            var protoHubCloudSearchReq = new ProtoHubCloudSearchReq {Type = _objectType};
            // The filters are appended to the request's repeated Filter field, so an empty
            // sequence yields a search with no filters.
            protoHubCloudSearchReq.Filter.AddRange(filter);
            return protoHubCloudSearchReq;
        }

        public ProtoHubCloudCreateReq Create(TDomainObject domainObject)
        {
            // The translator returns an untyped proto message, which is serialized into the
            // request's Data payload.
            return new ProtoHubCloudCreateReq
            {
                Key = domainObject.Key,
                Type = _objectType,
                Data = ThreadSafeProtoSerializer.Serialize(_translator.ToProto(domainObject))
            };
        }

        public ProtoHubCloudUpdateReq Update(TDomainObject domainObject)
        {
            // Unlike create, update sends the object's current Version alongside its key.
            return new ProtoHubCloudUpdateReq
            {
                Key = domainObject.Key,
                Version = domainObject.Version,
                Type = _objectType,
                Data = ThreadSafeProtoSerializer.Serialize(_translator.ToProto(domainObject))
            };
        }

        /// <summary>
        /// Remove accepts any HubCloudObject, and the request is tagged with this creator's type,
        /// not one derived from the object.
        /// </summary>
        public ProtoHubCloudRemoveReq Remove(HubCloudObject domainObject)
        {
            return new ProtoHubCloudRemoveReq
            {
                Key = domainObject.Key,
                Version = domainObject.Version,
                Type = _objectType
            };
        }
    }
}
