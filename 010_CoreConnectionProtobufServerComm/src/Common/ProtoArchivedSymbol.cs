/*
 * Serializes a symbol record with a required id, name and last update timestamp. An optional
 * description reads as an empty string while unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A symbol that is no longer traded, kept so that history can name it.
    /// </summary>
    [ProtoContract]
    public class ProtoArchivedSymbol : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// Required, yet it starts as null because no default is given.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        /// <summary>
        /// Kept as a raw long; no time conversion happens here.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get; set; }

        private string __pbn__Description;
        [ProtoMember(4, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        /// <summary>
        /// True once Description is assigned, even to "", so an explicit empty description is
        /// written.
        /// </summary>
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;
    }
}
