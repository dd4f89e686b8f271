/*
 * Returns the ProtoSymbol entries matching a Trading Central alias request under tag 2. Like the
 * Autochartist response, it has no archived list. The payload type reads as
 * PROTO_SYMBOL_BY_TRADING_CENTRAL_ALIAS_RES until another value is assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The symbols with the Trading Central aliases asked for.
    /// </summary>
    [ProtoContract]
    public class ProtoSymbolByTradingCentralAliasRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_BY_TRADING_CENTRAL_ALIAS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_BY_TRADING_CENTRAL_ALIAS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Never null, since it is created with the object. Entries read from the wire are appended
        /// to the existing list.
        /// </summary>
        [ProtoMember(2, Name = @"symbol")]
        public List<ProtoSymbol> Symbol { get; } = new List<ProtoSymbol>();

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
