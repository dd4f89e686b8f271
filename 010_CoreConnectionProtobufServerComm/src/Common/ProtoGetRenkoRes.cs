/*
 * Holds a renko reply: the brick list, an optional start price and start timestamp, and an
 * optional error code. Each optional scalar sits in a nullable field, so protobuf-net writes it
 * only when it was set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The renko bricks asked for, the price and time they start from, or the error that stopped them.
    /// </summary>
    [ProtoContract]
    public class ProtoGetRenkoRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_RENKO_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_RENKO_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Get-only and created empty, so it is never null; protobuf-net adds parsed bricks to it,
        /// and an empty list puts nothing on the wire.
        /// </summary>
        [ProtoMember(2, Name = @"renkobid")]
        public List<ProtoRenkoBid> Renkobid { get; } = new List<ProtoRenkoBid>();

        private long? __pbn__StartPrice;
        [ProtoMember(3, Name = @"startPrice")]
        public long StartPrice
        {
            // An unset price reads 0, the same as a sent 0; ShouldSerializeStartPrice tells the
            // two apart.
            get => __pbn__StartPrice ?? default;
            set => __pbn__StartPrice = value;
        }
        public bool ShouldSerializeStartPrice() => __pbn__StartPrice != null;
        public void ResetStartPrice() => __pbn__StartPrice = null;

        private long? __pbn__StartTimestamp;
        [ProtoMember(4, Name = @"startTimestamp")]
        public long StartTimestamp
        {
            get => __pbn__StartTimestamp ?? default;
            set => __pbn__StartTimestamp = value;
        }
        public bool ShouldSerializeStartTimestamp() => __pbn__StartTimestamp != null;
        public void ResetStartTimestamp() => __pbn__StartTimestamp = null;

        private string __pbn__ErrorCode;
        [ProtoMember(5, Name = @"errorCode")]
        [DefaultValue("")]
        public string ErrorCode
        {
            // Null reads back as an empty string, and assigning null clears presence just like
            // ResetErrorCode.
            get => __pbn__ErrorCode ?? "";
            set => __pbn__ErrorCode = value;
        }
        public bool ShouldSerializeErrorCode() => __pbn__ErrorCode != null;
        public void ResetErrorCode() => __pbn__ErrorCode = null;

        /// <summary>
        /// Reports the enum as a uint; when PayloadType was never set, this yields the value of
        /// PROTO_GET_RENKO_RES.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
