/*
 * Protobuf contract holding an on/off flag and an unsigned pips threshold, both required on the
 * wire; any fields this contract does not declare are kept in the extension object.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoAggregatedFeedNegativeSpreadFilterSettings : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"enabled")]
        public bool Enabled { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"thresholdPips")]
        public uint ThresholdPips { get; set; }

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
