/*
 * Asks for authentication with a token. AuthToken is required and always written. The reconnect
 * token, app, device and broker names and client agent are optional strings. Each optional string
 * reads as empty when absent but is written only once assigned. So a deliberately empty value and
 * a missing one look the same through the getter yet differ on the wire.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHPellaroTokenAuthReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Lazily created store for unknown wire fields, so they round-trip.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_PELLARO_TOKEN_AUTH_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_PELLARO_TOKEN_AUTH_REQ, so senders need not set it. Assigning that
            // same value explicitly still sets the presence flag and writes field 1.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_PELLARO_TOKEN_AUTH_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        [ProtoMember(2, Name = "authToken", IsRequired = true)]
        public string AuthToken { get; set; }

        private string __pbn__ReconnectToken;
        [ProtoMember(3, Name = "reconnectToken")]
        [DefaultValue("")]
        public string ReconnectToken { get => this.__pbn__ReconnectToken ?? ""; set => this.__pbn__ReconnectToken = value; }
        public bool ShouldSerializeReconnectToken() => this.__pbn__ReconnectToken != null;
        public void ResetReconnectToken() => this.__pbn__ReconnectToken = null;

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

        private string __pbn__BrokerName;
        [ProtoMember(6, Name = "brokerName")]
        [DefaultValue("")]
        public string BrokerName { get => this.__pbn__BrokerName ?? ""; set => this.__pbn__BrokerName = value; }
        public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;
        public void ResetBrokerName() => this.__pbn__BrokerName = null;

        private string __pbn__ClientAgent;
        [ProtoMember(7, Name = "clientAgent")]
        [DefaultValue("")]
        public string ClientAgent { get => this.__pbn__ClientAgent ?? ""; set => this.__pbn__ClientAgent = value; }
        public bool ShouldSerializeClientAgent() => this.__pbn__ClientAgent != null;
        public void ResetClientAgent() => this.__pbn__ClientAgent = null;

        /// <summary>
        /// The checked cast throws OverflowException on a negative payload type.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
