/*
 * Holds the id, name and size of one attachment. All three fields are marked required, so
 * protobuf-net writes them even when they hold zero values.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The file attached to a chat message; Size is in bytes.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDMessageFile : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "fileId", IsRequired = true)]
        public long FileId { get; set; }

        /// <summary>
        /// Unlike the optional strings in the sibling messages, this property has no empty-string
        /// fallback, so it reads null until it is assigned.
        /// </summary>
        [ProtoMember(2, Name = "name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = "size", IsRequired = true)]
        public long Size { get; set; }
    }
}
