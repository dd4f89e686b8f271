using ProtoBuf;

namespace Mobile.Protobuf.Blotter
{
    /// <summary>
    /// One point of a time-weighted ROI series.
    /// </summary>
    [ProtoContract]
    public class ProtoTWRoi : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Unix UTC milliseconds
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }

        /// <summary>
        /// The ROI in the server's percent units, like AllTimeTWRoi beside it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"value")]
        public long Value { get; set; }
    }
}
