/*
 * Defines a protobuf message that lists watchlist keys in order, with an optional broker name.
 * Repeated fields keep their order, so the order of ItemKey is the order on the wire.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The order of the user's watchlists, as keys of the stored watchlists.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudSymbolWatchListOrder : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Getter-only list that is never null; an empty list writes nothing for field 1.
        /// </summary>
        [ProtoMember(1, Name = @"itemKey")]
        public List<string> ItemKey { get; } = new List<string>();

        /// <summary>
        /// Unset or null reads as the empty string and field 2 is left out. An explicit "" is
        /// written.
        /// </summary>
        private string __pbn__BrokerName;
        [ProtoMember(2, Name = @"brokerName")]
        [DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }
        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
        public void ResetBrokerName() => __pbn__BrokerName = null;
    }
}
