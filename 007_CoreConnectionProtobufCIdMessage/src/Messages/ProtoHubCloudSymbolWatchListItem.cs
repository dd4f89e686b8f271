/*
 * Defines one watchlist entry as a protobuf message with a required numeric id and a symbol name.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// One symbol of a stored watchlist.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudSymbolWatchListItem : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Both fields are required, so an id of 0 or an empty name is still written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"symbolWatchListItemId")]
        public long SymbolWatchListItemId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"symbolName")]
        public string SymbolName { get; set; }
    }
}
