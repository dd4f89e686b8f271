/*
 * Defines a watchlist message: a required id and name, a repeated list of
 * ProtoHubCloudSymbolWatchListItem entries, and an optional broker name. It has no payload type,
 * so it is not one of the IHasPayloadType messages.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// A watchlist as the hub cloud stores it.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudSymbolWatchList : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"symbolWatchListId")]
        public long SymbolWatchListId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        /// <summary>
        /// Getter-only list, so it is never null; items are added in place, keep their order, and
        /// an empty list writes nothing for field 3.
        /// </summary>
        [ProtoMember(3, Name = @"symbolWatchListItem")]
        public List<ProtoHubCloudSymbolWatchListItem> SymbolWatchListItem { get; } = new List<ProtoHubCloudSymbolWatchListItem>();

        /// <summary>
        /// BrokerName reads empty when it is unset or null, and field 4 is then omitted. Assigning
        /// "" marks it present, so field 4 is written empty.
        /// </summary>
        private string __pbn__BrokerName;
        [ProtoMember(4, Name = @"brokerName")]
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
