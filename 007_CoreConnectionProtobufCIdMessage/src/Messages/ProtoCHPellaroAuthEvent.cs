/*
 * Event carrying a user profile plus optional tokens and sign-in details. Each optional field sits
 * in a nullable backing field where null means absent. Its getter substitutes an empty string,
 * false or 0. ShouldSerializeX tells protobuf-net whether to write the field, and ResetX makes it
 * absent again. Profile is the one field that is always written.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHPellaroAuthEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Unknown fields read from the wire are held here, so they survive a decode and re-encode.
        /// The store is created lazily, only when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_PELLARO_AUTH_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_PELLARO_AUTH_EVENT;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write this field on every serialize, unlike the optional
        /// fields below.
        /// </summary>
        [ProtoMember(2, Name = "profile", IsRequired = true)]
        public ProtoCHPellaroProfile Profile { get; set; }

        private string __pbn__OneTimeAuthToken;
        [ProtoMember(3, Name = "oneTimeAuthToken")]
        [DefaultValue("")]
        public string OneTimeAuthToken { get => this.__pbn__OneTimeAuthToken ?? ""; set => this.__pbn__OneTimeAuthToken = value; }
        public bool ShouldSerializeOneTimeAuthToken() => this.__pbn__OneTimeAuthToken != null;
        public void ResetOneTimeAuthToken() => this.__pbn__OneTimeAuthToken = null;

        private string __pbn__ReconnectToken;
        [ProtoMember(4, Name = "reconnectToken")]
        [DefaultValue("")]
        public string ReconnectToken { get => this.__pbn__ReconnectToken ?? ""; set => this.__pbn__ReconnectToken = value; }
        public bool ShouldSerializeReconnectToken() => this.__pbn__ReconnectToken != null;
        public void ResetReconnectToken() => this.__pbn__ReconnectToken = null;

        private bool? __pbn__KeepLoggedIn;
        [ProtoMember(5, Name = "keepLoggedIn")]
        public bool KeepLoggedIn { get => this.__pbn__KeepLoggedIn ?? default; set => this.__pbn__KeepLoggedIn = value; }
        public bool ShouldSerializeKeepLoggedIn() => this.__pbn__KeepLoggedIn != null;
        public void ResetKeepLoggedIn() => this.__pbn__KeepLoggedIn = null;

        private string __pbn__ClientAgent;
        [ProtoMember(6, Name = "clientAgent")]
        [DefaultValue("")]
        public string ClientAgent { get => this.__pbn__ClientAgent ?? ""; set => this.__pbn__ClientAgent = value; }
        public bool ShouldSerializeClientAgent() => this.__pbn__ClientAgent != null;
        public void ResetClientAgent() => this.__pbn__ClientAgent = null;

        private ProtoCHPellaroSignupType? __pbn__SignupType;
        [ProtoMember(7, Name = "signupType")]
        public ProtoCHPellaroSignupType SignupType { get => this.__pbn__SignupType ?? default; set => this.__pbn__SignupType = value; }
        public bool ShouldSerializeSignupType() => this.__pbn__SignupType != null;
        public void ResetSignupType() => this.__pbn__SignupType = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
