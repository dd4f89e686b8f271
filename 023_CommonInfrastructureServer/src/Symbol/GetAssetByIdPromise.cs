/*
 * Two promise types build a proto asset request, one from asset ids and one from asset names. Each
 * passes its request to GetAssetPromiseBase, which sends it and completes with the translated
 * assets.
 */
namespace Common.Infrastructure.Server.Symbol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Domain.Connection;
    using Common.Domain.Promises;
    using Core.Connection.Protobuf.Server.Common;

    public class GetAssetByIdPromise : GetAssetPromiseBase
    {
        [Obsolete("Use async await instead")]
        public GetAssetByIdPromise(IEnumerable<long> assetIds, IServerCommunicator serverCommunicator, IAssetTranslator assetTranslator)
            : base(CreateRequest(assetIds), serverCommunicator, assetTranslator)
        {
        }

        private static object CreateRequest(IEnumerable<long> assetKeys)
        {
            // The ids are copied into an array now, so later changes to the passed sequence do not
            // reach the request.
            return new ProtoAssetByIdReq
            {
                AssetId = assetKeys.ToArray()
            };
        }
    }

    public class GetAssetByNamePromise : GetAssetPromiseBase
    {
        [Obsolete("Use async await instead")]
        public GetAssetByNamePromise(IEnumerable<string> assetNames, IServerCommunicator serverCommunicator, IAssetTranslator assetTranslator)
            : base(CreateRequest(assetNames), serverCommunicator, assetTranslator)
        {
        }

        private static object CreateRequest(IEnumerable<string> assetKeys)
        {
            var request = new ProtoAssetByNameReq();
            // The names are appended to the request's Name collection instead of being assigned to
            // it.
            request.Name.AddRange(assetKeys);
            return request;
        }
    }
}
