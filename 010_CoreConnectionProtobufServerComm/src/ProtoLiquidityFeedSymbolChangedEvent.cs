/*
 * Reports a CRUD change to a liquidity feed symbol. Field 1 tags the message kind, field 2 holds
 * the symbol and field 3 holds the operation.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;
    using Interfaces;

    [ProtoContract]
    public class ProtoLiquidityFeedSymbolChangedEvent : IExtensible, IHasPayloadType
    {
        private IExtension _pbn__extensionData;

        /// <summary>
        /// When this is left null, the getter reports PROTO_LIQUIDITY_FEED_SYMBOL_CHANGED_EVENT,
        /// matching the DefaultValue attribute, and ShouldSerializePayloadType returns false so
        /// protobuf-net omits field 1.
        /// </summary>
        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LIQUIDITY_FEED_SYMBOL_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_LIQUIDITY_FEED_SYMBOL_CHANGED_EVENT);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        [ProtoMember(2, Name = @"liquidityFeedSymbol", IsRequired = true)]
        public ProtoLiquidityFeedSymbol LiquidityFeedSymbol { get; set; }

        /// <summary>
        /// Starts as PROTO_CREATE, so a sender that never sets it sends a create operation.
        /// </summary>
        [ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
