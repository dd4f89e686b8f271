/*
 * Returns the market depth of one symbol at the moment a snapshot was taken. The symbol id is
 * required, and the depth rows follow as repeated field 3. The message acts as its own payload, so
 * Response hands back the whole object rather than a single field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Connection.Protobuf.Server.Interfaces;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A price snapshot: the market depth of a symbol when a deal was filled.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderGetPriceSnapshotRes : IExtensible, IHasPayloadType, IResponseContainer<ProtoTraderGetPriceSnapshotRes>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_GET_PRICE_SNAPSHOT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_GET_PRICE_SNAPSHOT_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        [ProtoMember(3, Name = @"snapshotEntry")]
        public List<ProtoDepthSnapshotEntry> SnapshotEntry { get; } = new List<ProtoDepthSnapshotEntry>();

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public ProtoTraderGetPriceSnapshotRes Response => this;
    }
}
