/*
 * Defines one stored object as a protobuf message with a key, a version and raw data bytes, all
 * required. The get-all and search replies use it as their list items.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// One stored object: its key, version and serialized contents.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudObject : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"key")]
        public string Key { get; set; }

        /// <summary>
        /// Always written, including a Version of 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"version")]
        public long Version { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"data")]
        public byte[] Data { get; set; }
    }
}
