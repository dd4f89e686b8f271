/*
 * Holds four optional strings for a news item. Each has a nullable backing field that the getter
 * turns into "", so readers never see null. Unlike the other messages, this type has no payload
 * type tag and does not implement IHasPayloadType. It is carried as a nested value rather than
 * sent on its own. protobuf-net writes only those strings whose ShouldSerialize method returns
 * true.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// One FXStreet news story (economic or crypto) as a feed item carries it; ImageUrl is empty for
    /// a story without a picture. Field numbers are chosen here, as no other place gives them.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDFXStreetNews : IExtensible
    {
        /// <summary>
        /// Fields this class does not declare are stored here and written back on re-serialization.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Example: after Title = "", ShouldSerializeTitle is true and an empty string is written.
        /// After ResetTitle it is false and field 1 is left out.
        /// </summary>
        private string __pbn__Title;
        [ProtoMember(1, Name = "title")]
        [DefaultValue("")]
        public string Title { get => this.__pbn__Title ?? ""; set => this.__pbn__Title = value; }
        public bool ShouldSerializeTitle() => this.__pbn__Title != null;
        public void ResetTitle() => this.__pbn__Title = null;

        private string __pbn__Summary;
        [ProtoMember(2, Name = "summary")]
        [DefaultValue("")]
        public string Summary { get => this.__pbn__Summary ?? ""; set => this.__pbn__Summary = value; }
        public bool ShouldSerializeSummary() => this.__pbn__Summary != null;
        public void ResetSummary() => this.__pbn__Summary = null;

        private string __pbn__Html;
        [ProtoMember(3, Name = "html")]
        [DefaultValue("")]
        public string Html { get => this.__pbn__Html ?? ""; set => this.__pbn__Html = value; }
        public bool ShouldSerializeHtml() => this.__pbn__Html != null;
        public void ResetHtml() => this.__pbn__Html = null;

        /// <summary>
        /// Reading ImageUrl cannot tell an unset field from an empty one. Call
        /// ShouldSerializeImageUrl to check whether a value was actually given.
        /// </summary>
        private string __pbn__ImageUrl;
        [ProtoMember(4, Name = "imageUrl")]
        [DefaultValue("")]
        public string ImageUrl { get => this.__pbn__ImageUrl ?? ""; set => this.__pbn__ImageUrl = value; }
        public bool ShouldSerializeImageUrl() => this.__pbn__ImageUrl != null;
        public void ResetImageUrl() => this.__pbn__ImageUrl = null;
    }
}
