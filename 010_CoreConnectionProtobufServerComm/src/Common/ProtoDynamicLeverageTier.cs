using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Up to Volume (in cents) the leverage is Leverage (in cents).
    /// </summary>
    [ProtoContract]
    public class ProtoDynamicLeverageTier : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"volume")]
        public long Volume { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"leverage")]
        public long Leverage { get; set; }
    }
}
