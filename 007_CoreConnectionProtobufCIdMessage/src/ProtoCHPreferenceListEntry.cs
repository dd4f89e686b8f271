/*
 * Defines a protobuf-net message for one preference entry (an id, a name, a string value and a UTC
 * creation timestamp) and logs those four fields in declaration order.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    using ProtoBuf;
    using Core.Framework.Extension;
    using Core.Connection.Protobuf.Common;


    [ProtoContract]
    public class ProtoCHPreferenceListEntry : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Keeps unrecognised wire fields so they survive a read and re-write, and creates the
        /// store only when asked.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }

        /// <summary>
        /// On the wire, fields are identified by these tag numbers, so they must not change.
        /// </summary>
        [ProtoMember(1, Name = @"entryId", IsRequired = true)]
        public long EntryId { get; set; }

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"value", IsRequired = true)]
        public string Value { get; set; }

        [ProtoMember(4, Name = @"utcCreateTimestamp", IsRequired = true)]
        public long UtcCreateTimestamp { get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The chained calls set the order in which the four properties appear in the log.
            protoLogger
                .Property(EntryId, nameof(EntryId))
                .Property(Name, nameof(Name))
                .Property(Value, nameof(Value))
                .Property(UtcCreateTimestamp, nameof(UtcCreateTimestamp))
                ;
        }
    }
}
