/*
 * Describes a sign-in request that passes a token from an outside social provider. Each optional
 * field has a nullable backing value, so protobuf-net writes it only when a caller assigned it.
 * Getters of unset fields return an empty string, false or the default payload type instead.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHSocialAuthPellaroReq : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Holds wire fields that no property maps to, so protobuf-net can keep them and write them
        /// back when the message is serialized again.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_SOCIAL_AUTH_PELLARO_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // An unset tag reads as the social auth request code. Assigning that same code
            // explicitly still makes ShouldSerializePayloadType true, so the tag is then written.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_SOCIAL_AUTH_PELLARO_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// IsRequired with no ShouldSerialize method or nullable backing field means protobuf-net
        /// treats the token as always present.
        /// </summary>
        [ProtoMember(2, Name = "accessToken", IsRequired = true)]
        public string AccessToken { get; set; }

        /// <summary>
        /// Also required. An unassigned Provider holds 0, which matches none of the
        /// ProtoCHSocialProvider members, since their values start at 1.
        /// </summary>
        [ProtoMember(3, Name = "provider", IsRequired = true)]
        public ProtoCHSocialProvider Provider { get; set; }

        private string __pbn__AppName;
        [ProtoMember(4, Name = "appName")]
        [DefaultValue("")]
        public string AppName { get => this.__pbn__AppName ?? ""; set => this.__pbn__AppName = value; }
        public bool ShouldSerializeAppName() => this.__pbn__AppName != null;
        public void ResetAppName() => this.__pbn__AppName = null;

        private string __pbn__DeviceName;
        [ProtoMember(5, Name = "deviceName")]
        [DefaultValue("")]
        public string DeviceName { get => this.__pbn__DeviceName ?? ""; set => this.__pbn__DeviceName = value; }
        public bool ShouldSerializeDeviceName() => this.__pbn__DeviceName != null;
        public void ResetDeviceName() => this.__pbn__DeviceName = null;

        private bool? __pbn__KeepLoggedIn;
        [ProtoMember(6, Name = "keepLoggedIn")]
        public bool KeepLoggedIn { get => this.__pbn__KeepLoggedIn ?? default; set => this.__pbn__KeepLoggedIn = value; }
        public bool ShouldSerializeKeepLoggedIn() => this.__pbn__KeepLoggedIn != null;
        public void ResetKeepLoggedIn() => this.__pbn__KeepLoggedIn = null;

        private string __pbn__ClientAgent;
        [ProtoMember(7, Name = "clientAgent")]
        [DefaultValue("")]
        public string ClientAgent { get => this.__pbn__ClientAgent ?? ""; set => this.__pbn__ClientAgent = value; }
        public bool ShouldSerializeClientAgent() => this.__pbn__ClientAgent != null;
        public void ResetClientAgent() => this.__pbn__ClientAgent = null;

        private string __pbn__ClientIp;
        [ProtoMember(8, Name = "clientIp")]
        [DefaultValue("")]
        public string ClientIp { get => this.__pbn__ClientIp ?? ""; set => this.__pbn__ClientIp = value; }
        public bool ShouldSerializeClientIp() => this.__pbn__ClientIp != null;
        public void ResetClientIp() => this.__pbn__ClientIp = null;

        private string __pbn__PreferredLanguage;
        [ProtoMember(9, Name = "preferredLanguage")]
        [DefaultValue("")]
        public string PreferredLanguage { get => this.__pbn__PreferredLanguage ?? ""; set => this.__pbn__PreferredLanguage = value; }
        public bool ShouldSerializePreferredLanguage() => this.__pbn__PreferredLanguage != null;
        public void ResetPreferredLanguage() => this.__pbn__PreferredLanguage = null;

        private string __pbn__BrokerName;
        [ProtoMember(10, Name = "brokerName")]
        [DefaultValue("")]
        public string BrokerName { get => this.__pbn__BrokerName ?? ""; set => this.__pbn__BrokerName = value; }
        public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;
        public void ResetBrokerName() => this.__pbn__BrokerName = null;

        /// <summary>
        /// The checked cast passes the payload type to IHasPayloadType as a uint. A negative enum
        /// value throws OverflowException instead of wrapping.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
