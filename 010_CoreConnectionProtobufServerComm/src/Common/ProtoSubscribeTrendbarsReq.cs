/*
 * Builds a subscription to the live time bar of one symbol. It names the symbol and the bar period
 * as required fields and carries an optional SendOnlyFirstTick flag. The payload type defaults to
 * PROTO_SUBSCRIBE_TRENDBARS_REQ.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Subscribes to the live time bar of a symbol.
    /// </summary>
    [ProtoContract]
    public class ProtoSubscribeTrendbarsReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_TRENDBARS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_TRENDBARS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// This is a required enum field. A new request reads default(ProtoTrendbarPeriod), the
        /// enum's zero value, and writes that value unless the caller assigns a period.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"period")]
        public ProtoTrendbarPeriod Period { get; set; }

        /// <summary>
        /// Unset reads false, just like an explicit false, but only a set value is written. Check
        /// ShouldSerializeSendOnlyFirstTick when that difference matters.
        /// </summary>
        private bool? __pbn__SendOnlyFirstTick;
        [ProtoMember(4, Name = @"sendOnlyFirstTick")]
        public bool SendOnlyFirstTick
        {
            get => __pbn__SendOnlyFirstTick ?? default;
            set => __pbn__SendOnlyFirstTick = value;
        }
        public bool ShouldSerializeSendOnlyFirstTick() => __pbn__SendOnlyFirstTick != null;
        public void ResetSendOnlyFirstTick() => __pbn__SendOnlyFirstTick = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
