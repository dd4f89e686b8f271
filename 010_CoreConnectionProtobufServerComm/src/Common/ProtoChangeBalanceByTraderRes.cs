/*
 * Empty reply to ProtoChangeBalanceByTraderReq. It carries only the optional payload type, plus
 * any unknown fields kept in the extension data.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The reply to ProtoChangeBalanceByTraderReq.
    /// </summary>
    [ProtoContract]
    public class ProtoChangeBalanceByTraderRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Until assigned, the getter gives PROTO_CHANGE_BALANCE_BY_TRADER_RES and nothing is
        /// serialized, so an untouched reply can encode to zero bytes.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
