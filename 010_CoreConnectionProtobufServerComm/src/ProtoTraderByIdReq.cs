/*
 * Requests traders by id, with field 1 tagging the message kind and field 2 carrying the ids as a
 * repeated long field.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;

    [ProtoContract]
    public class ProtoTraderByIdReq : IExtensible, IHasPayloadType
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_BY_ID_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_TRADER_BY_ID_REQ);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        /// <summary>
        /// This is a settable array rather than a get-only list, so it is null until a caller or
        /// the deserializer assigns it, and readers must allow for that as well as for an empty
        /// array.
        /// </summary>
        [ProtoMember(2, Name = @"traderId")]
        public long[] TraderId { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
