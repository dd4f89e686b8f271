/*
 * Describes which blotter items a client wants to see, as a protobuf message. It holds excluded
 * item types for listing and for pushes, trader login white and black lists, watchlist ids, and
 * three symbol lists. Log passes the list and array members to the proto log builder by name.
 */
using ProtoBuf;
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;

namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoBlotterFilter : IExtensible, ILoggableProtoObject
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        /// <summary>
        /// The List members are get-only and created up front, so deserialization appends into them
        /// and they are never null.
        /// </summary>
        [ProtoMember(1, Name = @"excludedTypes")]
        public List<ProtoBlotterItemType> ExcludedTypes { get; } = new List<ProtoBlotterItemType>();
        
        [ProtoMember(2, Name = @"excludedPushTypes")]
        public List<ProtoBlotterItemType> ExcludedPushTypes { get; } = new List<ProtoBlotterItemType>();
        
        /// <summary>
        /// The long[] members have setters and stay null until they are assigned or read from the
        /// wire, unlike the get-only lists.
        /// </summary>
        [ProtoMember(3, Name = @"traderLoginsWhiteList")]
        public long[] TraderLoginsWhiteList { get; set; }
        
        [ProtoMember(4, Name = @"traderLoginsBlackList")]
        public long[] TraderLoginsBlackList { get; set; }
        
        [ProtoMember(5, Name = @"watchlists")]
        public long[] Watchlists { get; set; }
        
        [ProtoMember(6, Name = @"assets")]
        public List<string> Assets { get; } = new List<string>();

        [ProtoMember(7, Name = @"tradingCentralSymbols")]
        public List<string> TradingCentralSymbols { get; } = new List<string>();
        
        [ProtoMember(8, Name = @"autochartistSymbols")]
        public List<string> AutochartistSymbols { get; } = new List<string>();

        /// <summary>
        /// Log records the collections in its own order, which has no effect on the wire layout.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
            => protoLogger
                .ListProperty(Assets, nameof(Assets))
                .ListProperty(ExcludedTypes, nameof(ExcludedTypes))
                .ListProperty(TraderLoginsWhiteList, nameof(TraderLoginsWhiteList))
                .ListProperty(TraderLoginsBlackList, nameof(TraderLoginsBlackList))
                .ListProperty(TradingCentralSymbols, nameof(TradingCentralSymbols))
                .ListProperty(AutochartistSymbols, nameof(AutochartistSymbols));
    }
}
