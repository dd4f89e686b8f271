/*
 * Returns range bars as a protobuf-net contract. Field 2 is a repeated ProtoRangebar that the
 * serializer appends into Rangebar, and field 3 is an optional error code.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The range bars asked for, or the error that stopped them.
    /// </summary>
    [ProtoContract]
    public class ProtoGetRangebarRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_RANGEBAR_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_RANGEBAR_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Starts empty and cannot be replaced, so a reply carrying only an error code leaves it
        /// empty rather than null.
        /// </summary>
        [ProtoMember(2, Name = @"rangebar")]
        public List<ProtoRangebar> Rangebar { get; } = new List<ProtoRangebar>();

        private string __pbn__ErrorCode;
        [ProtoMember(3, Name = @"errorCode")]
        [DefaultValue("")]
        public string ErrorCode
        {
            // Unset reads as an empty string, so check ShouldSerializeErrorCode to tell a missing
            // code from one sent empty. For example, a reply without field 3 gives ErrorCode as an
            // empty string and ShouldSerializeErrorCode false.
            get => __pbn__ErrorCode ?? "";
            set => __pbn__ErrorCode = value;
        }
        public bool ShouldSerializeErrorCode() => __pbn__ErrorCode != null;
        public void ResetErrorCode() => __pbn__ErrorCode = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
