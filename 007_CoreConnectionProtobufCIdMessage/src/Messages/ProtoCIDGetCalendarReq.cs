/*
 * Request message for a time window and an optional set of currency strings. Field 1 is the
 * payload-type tag, fields 2 and 3 are the from and to timestamps, and field 4 is a repeated list
 * of strings.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDGetCalendarReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_GET_CALENDAR_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_CALENDAR_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write both timestamps even when they are 0, so an unset
        /// window goes out as 0 to 0 rather than being omitted.
        /// </summary>
        [ProtoMember(2, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        [ProtoMember(4, Name = "currency")]
        public List<string> Currency { get; } = new List<string>();

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
