using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// From StartTime (seconds from the start of the week) the guaranteed stop loss charge is multiplied by Multiplier (in hundredths).
    /// </summary>
    [ProtoContract]
    public class ProtoGSLScheduleTier : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"startTime")]
        public int StartTime { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"multiplier")]
        public long Multiplier { get; set; }
    }
}
