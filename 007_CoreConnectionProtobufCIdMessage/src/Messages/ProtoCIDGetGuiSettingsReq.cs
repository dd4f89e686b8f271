/*
 * Request message naming a broker and a ProtoCIDGuiSettingsType, with an optional IsZipped flag in
 * field 4. The broker name and settings type are marked required and always written, while the
 * flag and payload type are written only once assigned.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDGetGuiSettingsReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_GET_GUI_SETTINGS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_GUI_SETTINGS_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        /// <summary>
        /// Because it is required, the enum is written even at its zero value.
        /// </summary>
        [ProtoMember(3, Name = "settingsType", IsRequired = true)]
        public ProtoCIDGuiSettingsType SettingsType { get; set; }

        /// <summary>
        /// Nullable so that an unset flag is omitted and reads as false. Assigning false explicitly
        /// still writes field 4 with false.
        /// </summary>
        private bool? __pbn__IsZipped;
        [ProtoMember(4, Name = "isZipped")]
        public bool IsZipped { get => this.__pbn__IsZipped ?? default; set => this.__pbn__IsZipped = value; }
        public bool ShouldSerializeIsZipped() => this.__pbn__IsZipped != null;
        public void ResetIsZipped() => this.__pbn__IsZipped = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
