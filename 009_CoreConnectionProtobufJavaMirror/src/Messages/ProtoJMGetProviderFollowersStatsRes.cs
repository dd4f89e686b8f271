/*
 * Response message with three required follower counts: active live, active demo and all-time
 * active. Each is an int that is always written, so a count of 0 is sent explicitly rather than
 * left to the reader's default.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetProviderFollowersStatsRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JM_GET_PROVIDER_FOLLOWERS_STATS_RES)]
        public ProtoJMPayloadType PayloadType
        {
            // Reports JM_GET_PROVIDER_FOLLOWERS_STATS_RES when the backing field is null.
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JM_GET_PROVIDER_FOLLOWERS_STATS_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Required, along with ActiveDemoFollowersCount; each is written even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = "activeLiveFollowersCount", IsRequired = true)]
        public int ActiveLiveFollowersCount { get; set; }

        [ProtoMember(3, Name = "activeDemoFollowersCount", IsRequired = true)]
        public int ActiveDemoFollowersCount { get; set; }

        /// <summary>
        /// Carried separately from the two current counts; nothing here derives it from them.
        /// </summary>
        [ProtoMember(4, Name = "allTimeActiveFollowersCount", IsRequired = true)]
        public int AllTimeActiveFollowersCount { get; set; }

        /// <summary>
        /// The checked cast throws on a negative enum value instead of producing a wrapped uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
