/*
 * An authentication response contract with the payload tag, a required profile message on field 2,
 * and three optional token strings on fields 3 to 5. All three tokens use the same
 * nullable-backing pattern, so an unset token reads as "" and is left off the wire.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHElronexOneTimeTokenAuthPellaroRes : IExtensible, IHasPayloadType, IProtoCHAuthPellaroRes
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_ELRONEX_ONE_TIME_TOKEN_AUTH_PELLARO_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_ELRONEX_ONE_TIME_TOKEN_AUTH_PELLARO_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// A required nested message that is always emitted. The property is null until it is
        /// assigned.
        /// </summary>
        [ProtoMember(2, Name = "profile", IsRequired = true)]
        public ProtoCHPellaroProfile Profile { get; set; }

        private string __pbn__AuthToken;
        [ProtoMember(3, Name = "authToken")]
        [DefaultValue("")]
        public string AuthToken { get => this.__pbn__AuthToken ?? ""; set => this.__pbn__AuthToken = value; }
        public bool ShouldSerializeAuthToken() => this.__pbn__AuthToken != null;
        public void ResetAuthToken() => this.__pbn__AuthToken = null;

        private string __pbn__OneTimeAuthToken;
        [ProtoMember(4, Name = "oneTimeAuthToken")]
        [DefaultValue("")]
        public string OneTimeAuthToken { get => this.__pbn__OneTimeAuthToken ?? ""; set => this.__pbn__OneTimeAuthToken = value; }
        public bool ShouldSerializeOneTimeAuthToken() => this.__pbn__OneTimeAuthToken != null;
        public void ResetOneTimeAuthToken() => this.__pbn__OneTimeAuthToken = null;

        private string __pbn__ReconnectToken;
        [ProtoMember(5, Name = "reconnectToken")]
        [DefaultValue("")]
        public string ReconnectToken { get => this.__pbn__ReconnectToken ?? ""; set => this.__pbn__ReconnectToken = value; }
        public bool ShouldSerializeReconnectToken() => this.__pbn__ReconnectToken != null;
        public void ResetReconnectToken() => this.__pbn__ReconnectToken = null;

        /// <summary>
        /// The tag comes from the public getter, so an unset tag still yields this response's
        /// default value.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
