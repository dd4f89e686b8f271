/*
 * Describes a user with a required id and email, then optional strings, a status and two long
 * timestamps. Each optional value lives in a nullable field, so absence survives a round trip. The
 * public getter hides absence behind an empty string or 0. ShouldSerializeX exposes absence, and
 * ResetX restores it.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The profile of a user; UtcLastLoginTimestamp is absent until the first login.
    /// </summary>
    [ProtoContract]
    public class ProtoCHPellaroProfile : IExtensible
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Keeps unrecognised wire fields so they are written back unchanged when this profile is
        /// serialized again.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "userId", IsRequired = true)]
        public long UserId { get; set; }

        /// <summary>
        /// This field is required, so protobuf-net writes it every time. Unlike the optional
        /// strings, it has no empty-string fallback and stays null until assigned.
        /// </summary>
        [ProtoMember(2, Name = "email", IsRequired = true)]
        public string Email { get; set; }

        private string __pbn__Nickname;
        [ProtoMember(3, Name = "nickname")]
        [DefaultValue("")]
        public string Nickname { get => this.__pbn__Nickname ?? ""; set => this.__pbn__Nickname = value; }
        public bool ShouldSerializeNickname() => this.__pbn__Nickname != null;
        public void ResetNickname() => this.__pbn__Nickname = null;

        private string __pbn__AuthToken;
        [ProtoMember(4, Name = "authToken")]
        [DefaultValue("")]
        public string AuthToken { get => this.__pbn__AuthToken ?? ""; set => this.__pbn__AuthToken = value; }
        public bool ShouldSerializeAuthToken() => this.__pbn__AuthToken != null;
        public void ResetAuthToken() => this.__pbn__AuthToken = null;

        private ProtoCHPellaroStatus? __pbn__PellaroStatus;
        [ProtoMember(5, Name = "pellaroStatus")]
        public ProtoCHPellaroStatus PellaroStatus { get => this.__pbn__PellaroStatus ?? default; set => this.__pbn__PellaroStatus = value; }
        public bool ShouldSerializePellaroStatus() => this.__pbn__PellaroStatus != null;
        public void ResetPellaroStatus() => this.__pbn__PellaroStatus = null;

        private string __pbn__PreferredLanguage;
        [ProtoMember(6, Name = "preferredLanguage")]
        [DefaultValue("")]
        public string PreferredLanguage { get => this.__pbn__PreferredLanguage ?? ""; set => this.__pbn__PreferredLanguage = value; }
        public bool ShouldSerializePreferredLanguage() => this.__pbn__PreferredLanguage != null;
        public void ResetPreferredLanguage() => this.__pbn__PreferredLanguage = null;

        private long? __pbn__UtcCreateTimestamp;
        /// <summary>
        /// A missing creation timestamp reads as 0, the same as a transmitted 0.
        /// </summary>
        [ProtoMember(7, Name = "utcCreateTimestamp")]
        public long UtcCreateTimestamp { get => this.__pbn__UtcCreateTimestamp ?? default; set => this.__pbn__UtcCreateTimestamp = value; }
        public bool ShouldSerializeUtcCreateTimestamp() => this.__pbn__UtcCreateTimestamp != null;
        public void ResetUtcCreateTimestamp() => this.__pbn__UtcCreateTimestamp = null;

        private long? __pbn__UtcLastLoginTimestamp;
        /// <summary>
        /// A never-set value reads as 0, the same as an explicit 0. To know whether a last login
        /// was actually sent, test ShouldSerializeUtcLastLoginTimestamp.
        /// </summary>
        [ProtoMember(8, Name = "utcLastLoginTimestamp")]
        public long UtcLastLoginTimestamp { get => this.__pbn__UtcLastLoginTimestamp ?? default; set => this.__pbn__UtcLastLoginTimestamp = value; }
        public bool ShouldSerializeUtcLastLoginTimestamp() => this.__pbn__UtcLastLoginTimestamp != null;
        public void ResetUtcLastLoginTimestamp() => this.__pbn__UtcLastLoginTimestamp = null;
    }
}
