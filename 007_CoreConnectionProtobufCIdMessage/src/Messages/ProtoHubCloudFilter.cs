/*
 * Defines a protobuf pair of index name and index value, both required. ProtoHubCloudSearchReq
 * sends a list of these pairs.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Matches stored objects whose index has the given value.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudFilter : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Both fields are IsRequired, so each is always written, even when it is empty.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"indexName")]
        public string IndexName { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"indexValue")]
        public string IndexValue { get; set; }
    }
}
