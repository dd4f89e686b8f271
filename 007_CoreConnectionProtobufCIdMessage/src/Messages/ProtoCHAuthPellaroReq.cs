/*
 * A protobuf-net login request. Tag 1 is the payload type, defaulting to CH_AUTH_PELLARO_REQ, and
 * tags 2 and 3 carry the required login and password. Tags 4 to 9 are optional client details.
 * Each optional field keeps a nullable backing field: null means unset, the getter then returns ""
 * or false, and the matching ShouldSerialize method keeps the field off the wire. Undeclared
 * fields are preserved in the extension data.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHAuthPellaroReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_AUTH_PELLARO_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_AUTH_PELLARO_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write this field every time rather than skipping it, and
        /// it treats the field as required when reading. This pair has no ShouldSerialize or Reset
        /// methods, unlike the optional fields below.
        /// </summary>
        [ProtoMember(2, Name = "login", IsRequired = true)]
        public string Login { get; set; }

        [ProtoMember(3, Name = "password", IsRequired = true)]
        public string Password { get; set; }

        private string __pbn__AppName;
        [ProtoMember(4, Name = "appName")]
        [DefaultValue("")]
        public string AppName { get => this.__pbn__AppName ?? ""; set => this.__pbn__AppName = value; }
        /// <summary>
        /// Assigning "" still counts as set and is serialized, because only the null backing field
        /// is tested, not the value. ResetAppName is the way back to unset.
        /// </summary>
        public bool ShouldSerializeAppName() => this.__pbn__AppName != null;
        public void ResetAppName() => this.__pbn__AppName = null;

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
        /// No DefaultValue attribute here: an unset value reads as false through default, and only
        /// an assigned true or false is sent.
        /// </summary>
        private bool? __pbn__KeepLoggedIn;
        [ProtoMember(7, Name = "keepLoggedIn")]
        public bool KeepLoggedIn { get => this.__pbn__KeepLoggedIn ?? default; set => this.__pbn__KeepLoggedIn = value; }
        public bool ShouldSerializeKeepLoggedIn() => this.__pbn__KeepLoggedIn != null;
        public void ResetKeepLoggedIn() => this.__pbn__KeepLoggedIn = null;

        private string __pbn__ClientAgent;
        [ProtoMember(8, Name = "clientAgent")]
        [DefaultValue("")]
        public string ClientAgent { get => this.__pbn__ClientAgent ?? ""; set => this.__pbn__ClientAgent = value; }
        public bool ShouldSerializeClientAgent() => this.__pbn__ClientAgent != null;
        public void ResetClientAgent() => this.__pbn__ClientAgent = null;

        private string __pbn__ClientIp;
        [ProtoMember(9, Name = "clientIp")]
        [DefaultValue("")]
        public string ClientIp { get => this.__pbn__ClientIp ?? ""; set => this.__pbn__ClientIp = value; }
        public bool ShouldSerializeClientIp() => this.__pbn__ClientIp != null;
        public void ResetClientIp() => this.__pbn__ClientIp = null;

        /// <summary>
        /// The checked cast throws OverflowException if the enum value lies outside the uint range.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
