/*
 * Request message sending a required username and password in fields 2 and 3 and an optional
 * broker id in field 4, behind its payload type tag, which defaults to
 * CH_ELRONEX_AUTH_PELLARO_REQ. The required strings are auto-properties; the broker id uses a
 * nullable backing field so it is written only once set.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHElronexAuthPellaroReq : IExtensible, IHasPayloadType, IElronexRequestWithBrokerId
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_ELRONEX_AUTH_PELLARO_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_ELRONEX_AUTH_PELLARO_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Required with no fallback: reads null until assigned.
        /// </summary>
        [ProtoMember(2, Name = "username", IsRequired = true)]
        public string Username { get; set; }

        [ProtoMember(3, Name = "password", IsRequired = true)]
        public string Password { get; set; }

        // Field 4 is chosen here, as no other place gives it.
        private string __pbn__BrokerId;
        [ProtoMember(4, Name = "brokerId")]
        [DefaultValue("")]
        public string BrokerId { get => this.__pbn__BrokerId ?? ""; set => this.__pbn__BrokerId = value; }
        /// <summary>
        /// Example: an unset BrokerId reads as an empty string and field 4 is omitted; assigning
        /// any non-null string, even an empty one, makes this true.
        /// </summary>
        public bool ShouldSerializeBrokerId() => this.__pbn__BrokerId != null;
        public void ResetBrokerId() => this.__pbn__BrokerId = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
