/*
 * Requests spot quote subscriptions for a set of symbols. Field 3 lists symbol ids, field 2 keeps
 * an obsolete list of symbol names, and fields 4 and 5 are optional flags. Each optional field,
 * the payload type included, uses a nullable backing field with a ShouldSerialize and Reset pair,
 * so protobuf-net writes it only after a setter has run. Log reports the stale-quote flag together
 * with whether it was set, then the id and name lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;

    [ProtoContract]
    public class ProtoSubscribeSpotQuotesReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        /// <summary>
        /// Null means unset: the property then reads false, and
        /// ShouldSerializeEnableStaleQuotesFiltering returns false so field 4 is left out, while an
        /// explicit false is still sent.
        /// </summary>
        private bool? _EnableStaleQuotesFiltering;

        private bool? _SubscribeToSpotTimestamp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_QUOTES_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_QUOTES_REQ);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        public void ResetPayloadType() => _PayloadType = null;

        [ProtoMember(2, Name = @"symbolName")]
        [Obsolete]
        public List<string> SymbolName { get; } = new List<string>();

        [ProtoMember(3, Name = @"symbolId")]
        public long[] SymbolId { get; set; }

        [ProtoMember(4, Name = @"enableStaleQuotesFiltering", IsRequired = false)]
        public bool EnableStaleQuotesFiltering
        {
            get => _EnableStaleQuotesFiltering.GetValueOrDefault(default);
            set => _EnableStaleQuotesFiltering = value;
        }

        public bool ShouldSerializeEnableStaleQuotesFiltering() => _EnableStaleQuotesFiltering != null;

        public void ResetEnableStaleQuotesFiltering() => _EnableStaleQuotesFiltering = null;

        [ProtoMember(5, Name = @"subscribeToSpotTimestamp", IsRequired = false)]
        public bool SubscribeToSpotTimestamp
        {
            get => _SubscribeToSpotTimestamp.GetValueOrDefault(default);
            set => _SubscribeToSpotTimestamp = value;
        }

        public bool ShouldSerializeSubscribeToSpotTimestamp() => _SubscribeToSpotTimestamp != null;

        public void ResetSubscribeToSpotTimestamp() => _SubscribeToSpotTimestamp = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Passing ShouldSerializeEnableStaleQuotesFiltering lets the log builder tell an unset
        /// flag from an explicit false.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(EnableStaleQuotesFiltering, ShouldSerializeEnableStaleQuotesFiltering(), nameof(EnableStaleQuotesFiltering))
            .ListProperty(SymbolId, nameof(SymbolId))
            .ListProperty(SymbolName, nameof(SymbolName));
    }
}
