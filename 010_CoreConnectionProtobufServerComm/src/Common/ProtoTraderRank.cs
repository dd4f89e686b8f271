using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A rank an introducing broker gives its traders, with the shares it pays.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderRank : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"id")]
        public int Id { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"brokerPercentage")]
        public int BrokerPercentage { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"parentIbPercentage")]
        public int ParentIbPercentage { get; set; }

        /// <summary>
        /// Trading volume in cents needed for the rank.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"volume")]
        public long Volume { get; set; }
    }
}
