/*
 * Responds to a spot quote subscription request with no fields besides the payload type in field
 * 1, so the message kind alone carries the reply. The payload type follows the same nullable
 * pattern as the other messages: when unset it reads as PROTO_SUBSCRIBE_SPOT_QUOTES_RES and is not
 * written.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;

    [ProtoContract]
    public class ProtoSubscribeSpotQuotesRes : IExtensible, IHasPayloadType
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_QUOTES_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_QUOTES_RES);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
