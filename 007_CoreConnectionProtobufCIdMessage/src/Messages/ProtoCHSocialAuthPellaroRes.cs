/*
 * Describes the reply to a social sign-in: the resulting profile, plus whether the account was
 * just created. Unset optional values fall back to defaults when read and stay off the wire.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHSocialAuthPellaroRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_SOCIAL_AUTH_PELLARO_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_SOCIAL_AUTH_PELLARO_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Required, so there is no ShouldSerialize check and protobuf-net treats the profile as
        /// always present.
        /// </summary>
        [ProtoMember(2, Name = "profile", IsRequired = true)]
        public ProtoCHPellaroProfile Profile { get; set; }

        private bool? __pbn__NewlyCreated;
        [ProtoMember(3, Name = "newlyCreated")]
        public bool NewlyCreated { get => this.__pbn__NewlyCreated ?? default; set => this.__pbn__NewlyCreated = value; }
        public bool ShouldSerializeNewlyCreated() => this.__pbn__NewlyCreated != null;
        public void ResetNewlyCreated() => this.__pbn__NewlyCreated = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
