/*
 * Asks for symbols by their Autochartist alias. The aliases go as repeated strings under tag 2,
 * next to a payload type that defaults to PROTO_SYMBOL_BY_AUTOCHARTIST_ALIAS_REQ and is written
 * only once assigned. The matching response is ProtoSymbolByAutochartistAliasRes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for symbols by their Autochartist alias.
    /// </summary>
    [ProtoContract]
    public class ProtoSymbolByAutochartistAliasReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_BY_AUTOCHARTIST_ALIAS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_BY_AUTOCHARTIST_ALIAS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Callers fill this existing list rather than replacing it, since it has no setter. If the
        /// list is left empty, no alias is sent at all.
        /// </summary>
        [ProtoMember(2, Name = @"autochartistAlias")]
        public List<string> AutochartistAlias { get; } = new List<string>();

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
