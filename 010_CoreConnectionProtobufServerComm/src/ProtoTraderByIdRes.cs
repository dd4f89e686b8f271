/*
 * Returns traders as a repeated ProtoTrader field 2, with field 1 tagging the message kind; an
 * empty list writes no field 2 entries at all.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;

    [ProtoContract]
    public class ProtoTraderByIdRes : IExtensible, IHasPayloadType
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_BY_ID_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_TRADER_BY_ID_RES);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        [ProtoMember(2, Name = @"trader")]
        public List<ProtoTrader> Trader { get; } = new List<ProtoTrader>();
    }
}
