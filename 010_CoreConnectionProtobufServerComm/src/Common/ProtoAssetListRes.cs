/*
 * Reply listing assets, with an optional payload type at field 1 and a repeated ProtoAsset list at
 * field 2. The list is also offered through IProtoAssetCollectionResponse.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The assets asked for by id (ProtoAssetByIdReq) or by name (ProtoAssetByNameReq).
    /// </summary>
    [ProtoContract]
    public class ProtoAssetListRes : IExtensible, IHasPayloadType, IProtoAssetCollectionResponse
    {
        /// <summary>
        /// Holds fields read from the wire that this contract doesn't declare, so they are written
        /// back out on the next serialization. Extensible creates it only when asked with
        /// createIfMissing set to true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ASSET_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ASSET_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"asset")]
        public List<ProtoAsset> Asset { get; } = new List<ProtoAsset>();

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
