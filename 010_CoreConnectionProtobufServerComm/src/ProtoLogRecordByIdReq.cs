/*
 * Asks for one log record by id. Field 1 tags the message kind and field 2 carries the record id,
 * which IsRequired makes protobuf-net write even when it is 0.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;

    [ProtoContract]
    public class ProtoLogRecordByIdReq : IExtensible, IHasPayloadType
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        /// <summary>
        /// Hands protobuf-net the store for fields this contract does not declare, creating it on
        /// first use when createIfMissing is true, so unknown fields read from the wire can be kept
        /// with the object.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LOG_RECORD_BY_ID_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_LOG_RECORD_BY_ID_REQ);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        [ProtoMember(2, Name = @"logRecordId", IsRequired = true)]
        public long LogRecordId { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
