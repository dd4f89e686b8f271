/*
 * Replies with time bars and carries their period as a required field alongside the bar list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The time bars asked for, oldest first.
    /// </summary>
    [ProtoContract]
    public class ProtoGetTrendbarsRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_TRENDBARS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TRENDBARS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required: always written, even at the enum's zero value, so a reader always gets a
        /// period.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"period")]
        public ProtoTrendbarPeriod Period { get; set; }

        /// <summary>
        /// Get-only list created with the object; bars are appended in wire order on read, and the
        /// list is empty, never null, when none came.
        /// </summary>
        [ProtoMember(3, Name = @"trendbar")]
        public List<ProtoTrendbar> Trendbar { get; } = new List<ProtoTrendbar>();

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
