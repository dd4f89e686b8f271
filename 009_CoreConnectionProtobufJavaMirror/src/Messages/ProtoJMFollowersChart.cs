/*
 * One sample of follower counts at a timestamp, with separate live and demo totals. It has no
 * payload type, so it travels only as an element of another message's list.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMFollowersChart : IExtensible
    {
        /// <summary>
        /// Preserves undeclared fields across a round trip.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// All three fields are required and are written even when they are 0.
        /// </summary>
        [ProtoMember(1, Name = "timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        [ProtoMember(2, Name = "liveFollowersCount", IsRequired = true)]
        public int LiveFollowersCount { get; set; }

        [ProtoMember(3, Name = "demoFollowersCount", IsRequired = true)]
        public int DemoFollowersCount { get; set; }
    }
}
