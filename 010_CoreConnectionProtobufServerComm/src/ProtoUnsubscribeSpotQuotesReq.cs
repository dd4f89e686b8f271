/*
 * Requests that spot quote subscriptions be dropped for the symbol ids in field 3, with an
 * obsolete symbol-name list kept in field 2 and the message kind in field 1. Log writes only
 * SymbolId, passing ListPropertyOptions.CurrentSpotQuotes to the log builder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;

    [ProtoContract]
    public class ProtoUnsubscribeSpotQuotesReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SPOT_QUOTES_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SPOT_QUOTES_REQ);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        [ProtoMember(2, Name = @"symbolName")]
        [Obsolete]
        public List<string> SymbolName { get; } = new List<string>();

        /// <summary>
        /// Unlike SymbolName, this array can be null.
        /// </summary>
        [ProtoMember(3, Name = @"symbolId")]
        public long[] SymbolId { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger) => protoLogger.ListProperty(SymbolId, nameof(SymbolId), ListPropertyOptions.CurrentSpotQuotes);
    }
}
