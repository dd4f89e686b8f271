/*
 * Converts between object arrays and bytes using a protobuf container that holds the items plus a
 * protection string. Both directions use a fixed 32-bit length prefix, so bytes written here must
 * be read with the same prefix style.
 */
using System.Collections.Generic;
using System.IO;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Common.Infrastructure.Repositories.Caching
{
    public class ProtoFileStorage<TProtoObject> : IProtoFileStorage<TProtoObject>
    {
        public CacheReadResult<TProtoObject> Read(byte[] archive)
        {
            using (var memoryStream = new MemoryStream(archive))
            {
                var protoContainer = ThreadSafeProtoSerializer.DeserializeWithLengthPrefix<ProtoItemsContainer>(memoryStream, PrefixStyle.Fixed32);
                // Returns the items as a fresh array in the order they were written.
                return new CacheReadResult<TProtoObject>(protoContainer.Items.ToArray(), protoContainer.ProtectionData);
            }
        }

        public byte[] Write(IEnumerable<TProtoObject> protoObjects, string protectionData)
        {
            var container = new ProtoItemsContainer { ProtectionData = protectionData };
            // The list already exists from its initializer, so items are appended to it rather
            // than assigned.
            container.Items.AddRange(protoObjects);

            using (var memoryStream = new MemoryStream())
            {
                ThreadSafeProtoSerializer.SerializeWithLengthPrefix(memoryStream, container, PrefixStyle.Fixed32);
                return memoryStream.GetBuffer();
            }
        }

        [ProtoContract(Name = "ProtoItemsContainer")]
        public class ProtoItemsContainer
        {
            /// <summary>
            /// Field numbers 2 and 3 define the stored format. Changing them would stop existing
            /// cache files from mapping onto these properties.
            /// </summary>
            [ProtoMember(3, IsRequired = false, Name = @"ProtectionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ProtectionData { get; set; }

            [ProtoMember(2, Name = @"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<TProtoObject> Items { get; } = new List<TProtoObject>();
        }
    }
}
