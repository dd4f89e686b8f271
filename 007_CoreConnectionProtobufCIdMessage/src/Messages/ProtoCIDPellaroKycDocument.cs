/*
 * Describes one KYC document as a protobuf-net contract: an id and a type that are always written,
 * plus a display name, a validity flag and an upload timestamp that are optional. Each optional
 * field keeps a nullable backing field, so "never set" stays distinct from "set to the default
 * value". The getter hides that difference from readers, while the ShouldSerialize and Reset
 * methods let protobuf-net and callers see and clear the unset state.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDPellaroKycDocument : IExtensible
    {
        /// <summary>
        /// Holds fields read from the wire that this contract doesn't declare, so they survive a
        /// deserialize and reserialize.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "documentId", IsRequired = true)]
        public long DocumentId { get; set; }

        [ProtoMember(2, Name = "type", IsRequired = true)]
        public ProtoCIDPellaroKycDocumentType Type { get; set; }

        private string __pbn__DocumentDisplayName;
        [ProtoMember(3, Name = "documentDisplayName")]
        [DefaultValue("")]
        public string DocumentDisplayName { get => this.__pbn__DocumentDisplayName ?? ""; set => this.__pbn__DocumentDisplayName = value; }
        /// <summary>
        /// Assigning an empty string still counts as set, so the field is written; only
        /// ResetDocumentDisplayName returns it to omitted.
        /// </summary>
        public bool ShouldSerializeDocumentDisplayName() => this.__pbn__DocumentDisplayName != null;
        public void ResetDocumentDisplayName() => this.__pbn__DocumentDisplayName = null;

        private bool? __pbn__DocumentValid;
        [ProtoMember(4, Name = "documentValid")]
        public bool DocumentValid { get => this.__pbn__DocumentValid ?? default; set => this.__pbn__DocumentValid = value; }
        public bool ShouldSerializeDocumentValid() => this.__pbn__DocumentValid != null;
        public void ResetDocumentValid() => this.__pbn__DocumentValid = null;

        private long? __pbn__UtcUploadTimestamp;
        [ProtoMember(5, Name = "utcUploadTimestamp")]
        public long UtcUploadTimestamp { get => this.__pbn__UtcUploadTimestamp ?? default; set => this.__pbn__UtcUploadTimestamp = value; }
        public bool ShouldSerializeUtcUploadTimestamp() => this.__pbn__UtcUploadTimestamp != null;
        public void ResetUtcUploadTimestamp() => this.__pbn__UtcUploadTimestamp = null;
    }
}
