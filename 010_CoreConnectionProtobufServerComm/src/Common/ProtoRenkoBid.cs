using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// One renko brick: its price in server format and when it was made.
    /// </summary>
    [ProtoContract]
    public class ProtoRenkoBid : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"price")]
        public long Price { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }
    }
}
