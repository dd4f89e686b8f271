/*
 * Protobuf contract carrying an on/off flag, an unsigned pips threshold and an unsigned count of
 * LPs, all three required on the wire.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoAggregatedFeedOffMarketFilterSettings : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"enabled")]
        public bool Enabled { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"thresholdPips")]
        public uint ThresholdPips { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"numberOfLps")]
        public uint NumberOfLps { get; set; }

        /// <summary>
        /// Holds wire fields this contract does not declare; protobuf-net creates it lazily only
        /// when createIfMissing is true, so unknown fields can be carried through a read followed
        /// by a write.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
