/*
 * Asks for the balance changes within a time range given by two required longs. The class does not
 * check the range, so a FromTime later than ToTime is sent as it is.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for the balance changes of a time range.
    /// </summary>
    [ProtoContract]
    public class ProtoXGetAccountHistoryReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_X_GET_ACCOUNT_HISTORY_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // An unset field reads as this request's own tag.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_X_GET_ACCOUNT_HISTORY_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Both bounds are stored exactly as given; no conversion from DateTime happens here.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"fromTime")]
        public long FromTime { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"toTime")]
        public long ToTime { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
