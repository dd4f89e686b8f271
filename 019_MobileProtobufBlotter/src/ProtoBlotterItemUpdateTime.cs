/*
 * Pairs a blotter item id with its last update time as a protobuf message. Both fields are
 * required and so are always written, even when 0.
 */
using ProtoBuf;

namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoBlotterItemUpdateTime : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        [ProtoMember(1, IsRequired = true, Name = @"itemId")]
        public long ItemId { get; set; }
        
        /// <summary>
        /// Unix UTC milliseconds
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get; set; }
    }
}
