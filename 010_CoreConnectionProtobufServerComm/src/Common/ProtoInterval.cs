using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A span of the trading week, in seconds from its start.
    /// </summary>
    [ProtoContract]
    public class ProtoInterval : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"startSecond")]
        public uint StartSecond { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"endSecond")]
        public uint EndSecond { get; set; }
    }
}
