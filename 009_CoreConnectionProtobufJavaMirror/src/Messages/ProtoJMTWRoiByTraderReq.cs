/*
 * Request for trader ROI from a required FromTimestamp up to an optional ToTimestamp. It covers
 * one or more ProtoJMTrader entries, each naming a plant, login and environment.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTWRoiByTraderReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JMTW_ROI_BY_TRADER_REQ)]
        public ProtoJMPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JMTW_ROI_BY_TRADER_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        [ProtoMember(2, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        /// <summary>
        /// The nullable backing field tells an omitted ToTimestamp apart from an explicit 0. The
        /// getter returns 0 in both cases, so test ShouldSerializeToTimestamp instead.
        /// </summary>
        private long? __pbn__ToTimestamp;
        [ProtoMember(3, Name = "toTimestamp")]
        public long ToTimestamp { get => this.__pbn__ToTimestamp ?? default; set => this.__pbn__ToTimestamp = value; }
        public bool ShouldSerializeToTimestamp() => this.__pbn__ToTimestamp != null;
        public void ResetToTimestamp() => this.__pbn__ToTimestamp = null;

        /// <summary>
        /// Decoded trader entries are appended here; with no entries, nothing is written for field
        /// 4.
        /// </summary>
        [ProtoMember(4, Name = "trader")]
        public List<ProtoJMTrader> Trader { get; } = new List<ProtoJMTrader>();

        /// <summary>
        /// Interface view of the payload type as a uint; the checked cast throws OverflowException
        /// if the enum value is negative.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
