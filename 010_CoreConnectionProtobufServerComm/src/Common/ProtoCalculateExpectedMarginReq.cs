/*
 * Request for expected margins on one symbol. SymbolId is required, and Volume and Stake are
 * repeated long fields that protobuf-net appends to while reading. The payload type reads as
 * PROTO_CALCULATE_EXPECTED_MARGIN_REQ when absent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for the margin that trades of the given volumes, or stakes, of a symbol would take.
    /// </summary>
    [ProtoContract]
    public class ProtoCalculateExpectedMarginReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// Getter-only lists start empty and are never replaced. An empty list writes no entries,
        /// and this class doesn't require either Volume or Stake to be filled.
        /// </summary>
        [ProtoMember(3, Name = @"volume")]
        public List<long> Volume { get; } = new List<long>();

        [ProtoMember(4, Name = @"stake")]
        public List<long> Stake { get; } = new List<long>();

        /// <summary>
        /// checked throws OverflowException if the enum value cannot fit in a uint, for example a
        /// negative value.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
