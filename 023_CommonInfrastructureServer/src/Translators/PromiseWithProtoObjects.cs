/*
 * Pairs a pending translation promise with the proto objects it was started for; both are set in
 * the constructor and cannot be changed afterwards.
 */
using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Translators
{
    public class PromiseWithProtoObjects<TProto, TDomain>
    {
        public PromiseWithProtoObjects(Promise<TranslatedItemsResult<TDomain>> promise,
            IEnumerable<TProto> protoObjects)
        {
            Promise = promise;
            ProtoObjects = protoObjects;
        }

        public Promise<TranslatedItemsResult<TDomain>> Promise { get; }
        public IEnumerable<TProto> ProtoObjects { get; }
    }
}
