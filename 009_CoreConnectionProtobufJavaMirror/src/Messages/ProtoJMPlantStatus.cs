/*
 * Pairs a plant id string with a ProtoCHPlantStatus; it has no type tag of its own and serves as
 * the element type of the plant status list reply.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMPlantStatus : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Marked required, so protobuf-net writes it on every serialization.
        /// </summary>
        [ProtoMember(1, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(2, Name = "plantStatus", IsRequired = true)]
        public ProtoCHPlantStatus PlantStatus { get; set; }
    }
}
