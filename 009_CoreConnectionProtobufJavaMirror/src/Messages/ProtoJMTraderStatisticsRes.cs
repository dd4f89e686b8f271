/*
 * Response carrying a list of ProtoJMTraderStatistics records, one per symbol and day according to
 * that type's summary, under the statistics response payload type.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTraderStatisticsRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JM_TRADER_STATISTICS_RES)]
        public ProtoJMPayloadType PayloadType
        {
            // Fallback constant used when the payload type is unset.
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JM_TRADER_STATISTICS_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Created with the object and get-only, so decoding appends records into this list, and an
        /// empty response leaves it empty rather than null.
        /// </summary>
        [ProtoMember(2, Name = "statistic")]
        public List<ProtoJMTraderStatistics> Statistic { get; } = new List<ProtoJMTraderStatistics>();

        /// <summary>
        /// Numeric form of PayloadType for IHasPayloadType, with the conversion checked for
        /// overflow.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
