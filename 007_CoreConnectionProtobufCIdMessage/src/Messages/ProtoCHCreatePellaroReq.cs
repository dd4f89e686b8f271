/*
 * Request message with required email and password strings in fields 2 and 3, and six optional
 * strings in fields 4 to 9, alongside the payload type tag in field 1. Each optional field keeps a
 * nullable backing string: its getter turns null into an empty string, its ShouldSerialize method
 * lets it be written only once assigned, and its Reset method returns it to unset. IsRequired
 * makes protobuf-net write email and password even when they hold default values.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHCreatePellaroReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Payload type defaults to CH_CREATE_PELLARO_REQ when unset.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_CREATE_PELLARO_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_PELLARO_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Auto-property with no fallback, so it stays null until assigned; Password in field 3
        /// behaves the same way.
        /// </summary>
        [ProtoMember(2, Name = "email", IsRequired = true)]
        public string Email { get; set; }

        [ProtoMember(3, Name = "password", IsRequired = true)]
        public string Password { get; set; }

        /// <summary>
        /// Example: a fresh message reads AppName as an empty string yet omits field 4; setting
        /// AppName to an empty string makes ShouldSerializeAppName return true, though the getter
        /// result looks the same.
        /// </summary>
        private string __pbn__AppName;
        [ProtoMember(4, Name = "appName")]
        [DefaultValue("")]
        public string AppName { get => this.__pbn__AppName ?? ""; set => this.__pbn__AppName = value; }
        public bool ShouldSerializeAppName() => this.__pbn__AppName != null;
        public void ResetAppName() => this.__pbn__AppName = null;

        /// <summary>
        /// Same pattern as AppName; the getter never returns null.
        /// </summary>
        private string __pbn__DeviceName;
        [ProtoMember(5, Name = "deviceName")]
        [DefaultValue("")]
        public string DeviceName { get => this.__pbn__DeviceName ?? ""; set => this.__pbn__DeviceName = value; }
        public bool ShouldSerializeDeviceName() => this.__pbn__DeviceName != null;
        public void ResetDeviceName() => this.__pbn__DeviceName = null;

        private string __pbn__BrokerName;
        [ProtoMember(6, Name = "brokerName")]
        [DefaultValue("")]
        public string BrokerName { get => this.__pbn__BrokerName ?? ""; set => this.__pbn__BrokerName = value; }
        public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;
        public void ResetBrokerName() => this.__pbn__BrokerName = null;

        /// <summary>
        /// Assigning null through the setter gives the same state as calling
        /// ResetOriginalClientAgent.
        /// </summary>
        private string __pbn__OriginalClientAgent;
        [ProtoMember(7, Name = "originalClientAgent")]
        [DefaultValue("")]
        public string OriginalClientAgent { get => this.__pbn__OriginalClientAgent ?? ""; set => this.__pbn__OriginalClientAgent = value; }
        public bool ShouldSerializeOriginalClientAgent() => this.__pbn__OriginalClientAgent != null;
        public void ResetOriginalClientAgent() => this.__pbn__OriginalClientAgent = null;

        private string __pbn__OriginalClientIp;
        [ProtoMember(8, Name = "originalClientIp")]
        [DefaultValue("")]
        public string OriginalClientIp { get => this.__pbn__OriginalClientIp ?? ""; set => this.__pbn__OriginalClientIp = value; }
        public bool ShouldSerializeOriginalClientIp() => this.__pbn__OriginalClientIp != null;
        public void ResetOriginalClientIp() => this.__pbn__OriginalClientIp = null;

        /// <summary>
        /// Field numbers 1 to 9 are all in use in this message.
        /// </summary>
        private string __pbn__PreferredLanguage;
        [ProtoMember(9, Name = "preferredLanguage")]
        [DefaultValue("")]
        public string PreferredLanguage { get => this.__pbn__PreferredLanguage ?? ""; set => this.__pbn__PreferredLanguage = value; }
        public bool ShouldSerializePreferredLanguage() => this.__pbn__PreferredLanguage != null;
        public void ResetPreferredLanguage() => this.__pbn__PreferredLanguage = null;

        /// <summary>
        /// Checked cast: a negative payload type throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
